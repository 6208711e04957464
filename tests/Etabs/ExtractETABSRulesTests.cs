/*
 * Reaches private members of ExtractETABSResult by reflection to test two things without ETABS.
 * The first is the extraction cache that decides whether a force job may skip its work. The second
 * is the readers that turn an ETABS frame property into width, height and material. The cache test
 * stores a signature in a project and asks whether other signatures match it. The section test
 * passes each version's reader an object implementing that version's cSapModel and cPropFrame,
 * which answers with fixed section data.
 */
using System;
using System.Linq;
using System.Reflection;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Etabs
{
    /// <summary>
    /// Rules of ExtractETABSResult that the jobs reach only past the attach: the extraction cache and
    /// the section readers, called directly.
    /// </summary>
    public class ExtractETABSRulesTests
    {
        /// <summary>
        /// Finds a non-public member whether static or instance; pass null as the target for static
        /// ones. GetMethod returns null when no member has the name, so a wrong name fails here
        /// with a NullReferenceException.
        /// </summary>
        private static object Call(object target, string name, params object[] args) =>
            typeof(ExtractETABSResult).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(target, args);

        // The reaction job's signature: the model's state, then the footing combos selected.
        private static string Signature(params int[] combos) =>
            Call(null, "ComputeEtabsSignature", 120, new[] { "DL", "comb1" }) + "|F" +
            Call(null, "BuildSelectedComboScope", new object[] { new[] { combos.Select(c => new LoadCombinationData(c, "C" + c)).ToArray() } });

        [Fact]
        public void AMatchingSignatureWithRowsSkipsAndAChangedComboScopeDoesNot()
        {
            using (var p = new TestProject())
            {
                var etabs = new ExtractETABSResult();
                Call(etabs, "EnsureExtractionCacheTable", p.SaveLocation, p.ErrorLocation);
                // Stores the signature for combos 0 and 2 together with the number 4; one result
                // row is then added so the table is not empty.
                Call(etabs, "WriteCacheSignature", p.SaveLocation, p.ErrorLocation, "StressList_Reaction", Signature(0, 2), 4L);
                p.Execute("INSERT INTO StressList_Reaction (SupportNumber) VALUES (1);");

                // The same combos in the other order still match, and the stored 4 comes back with
                // the answer.
                Assert.Equal((true, 4L), Call(etabs, "TryGetCachedSignature", p.SaveLocation, p.ErrorLocation, "StressList_Reaction", Signature(2, 0)));
                // The expected value is a long because the call returns a boxed long, and
                // Assert.Equal on objects would not match a boxed int.
                Assert.Equal(1L, Call(etabs, "GetTableRowCount", p.SaveLocation, p.ErrorLocation, "StressList_Reaction"));
                // Combo 3 in place of 2 changes the scope so the match fails, yet the stored 4 is
                // still returned.
                Assert.Equal((false, 4L), Call(etabs, "TryGetCachedSignature", p.SaveLocation, p.ErrorLocation, "StressList_Reaction", Signature(0, 3)));
            }
        }

        // A steel I or channel section 500 deep and 200 wide, as ETABS reports it (metres).
        private class Model<TUnits, TForce, TLength, TTemp, TItem, TType> : EtabsApi.cSapModel<TUnits, TForce, TLength, TTemp, TItem, TType>, EtabsApi.cPropFrame<TType>
        {
            /// <summary>
            /// Parsed once from the shape name into the version's enum; an unknown name makes
            /// Enum.Parse throw in the constructor.
            /// </summary>
            private readonly TType type;
            public Model(string type) { this.type = (TType)Enum.Parse(typeof(TType), type); }
            public int SetPresentUnits(TUnits units) => 0;
            public int SetPresentUnits_2(TForce force, TLength length, TTemp temperature) => 0;
            /// <summary>
            /// The other object collections and the results return null; only PropFrame, which is
            /// this object, carries data.
            /// </summary>
            public EtabsApi.cPointObj PointObj => null;
            public EtabsApi.cFrameObj FrameObj => null;
            public EtabsApi.cAreaObj AreaObj => null;
            public EtabsApi.cCombo RespCombo => null;
            public EtabsApi.cPropFrame<TType> PropFrame => this;
            public EtabsApi.cAnalysisResults<TItem> Results => null;
            public int GetMaterial(string name, ref string material) { material = "Steel"; return 0; }
            public int GetTypeOAPI(string name, ref TType propType) { propType = type; return 0; }
            public int GetRectangle(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                                    ref int color, ref string notes, ref string guid) => 1;
            public int GetCircle(string name, ref string fileName, ref string material, ref double t3,
                                 ref int color, ref string notes, ref string guid) => 1;
            public int GetISection(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                                   ref double tf, ref double tw, ref double t2b, ref double tfb, ref int color, ref string notes, ref string guid)
            {
                // Depth t3 0.5 and width t2 0.2 in metres are expected back as 200 wide and 500
                // deep, so the reader scales by 1000 and puts width first.
                material = "Steel"; t3 = 0.5; t2 = 0.2; tf = 0.016; tw = 0.01; t2b = 0.2; tfb = 0.016;
                return 0;
            }
            public int GetChannel(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                                  ref double tf, ref double tw, ref int color, ref string notes, ref string guid)
            {
                material = "Steel"; t3 = 0.5; t2 = 0.2; tf = 0.016; tw = 0.01;
                return 0;
            }
        }

        /// <summary>
        /// Each subclass closes Model over one interop assembly's enums and adds that version's
        /// cSapModel, so a single body serves all three readers.
        /// </summary>
        private class ModelV1 : Model<ETABSv1.eUnits, ETABSv1.eForce, ETABSv1.eLength, ETABSv1.eTemperature, ETABSv1.eItemTypeElm, ETABSv1.eFramePropType>, ETABSv1.cSapModel
        { public ModelV1(string type) : base(type) { } }
        private class ModelV16 : Model<ETABS2016.eUnits, ETABS2016.eForce, ETABS2016.eLength, ETABS2016.eTemperature, ETABS2016.eItemTypeElm, ETABS2016.eFramePropType>, ETABS2016.cSapModel
        { public ModelV16(string type) : base(type) { } }
        private class ModelV17 : Model<ETABSv17.eUnits, ETABSv17.eForce, ETABSv17.eLength, ETABSv17.eTemperature, ETABSv17.eItemTypeElm, ETABSv17.eFramePropType>, ETABSv17.cSapModel
        { public ModelV17(string type) : base(type) { } }

        // Other shapes keep the smaller of their two dimensions as width and the larger as height.
        [Theory]
        [InlineData("ReadSectionV1", "I")]
        [InlineData("ReadSectionV1", "Channel")]
        [InlineData("ReadSectionV16", "I")]
        [InlineData("ReadSectionV16", "Channel")]
        [InlineData("ReadSectionV17", "I")]
        [InlineData("ReadSectionV17", "Channel")]
        public void AnIOrChannelSectionTakesItsWidthAndDepth(string reader, string shape)
        {
            // The cast to object gives the nested conditional one type across the three
            // subclasses.
            object model = reader == "ReadSectionV1" ? new ModelV1(shape)
                : reader == "ReadSectionV16" ? new ModelV16(shape) : (object)new ModelV17(shape);

            Assert.Equal((200.0, 500.0, "STEEL"), Call(null, reader, model, "W500"));
        }
    }
}
