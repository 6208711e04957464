/*
 * Holds the results of a column design run as shared, mostly static state: drawing byte arrays,
 * slenderness values split into X and Y components, interaction-diagram arrays and point lists,
 * code-check and design summaries, and labels for a 3D plot. Because most members are static,
 * every reader in the process sees one set of values, and whatever a run last wrote stays until
 * something overwrites it. SlendernessResults pairs each Set method with a Get method that reads
 * back the same slots, all routed through SetAxisValue and GetAxisValue. Row types such as
 * ColumnInterActionDiagramData and ColumnCombinedFlexuralDesignSummaryData are filled once through
 * their constructors, and Axis3DLabel.Build computes its label texts when it creates the object.
 */
using TalroNix.Common.GraphicsData;
using TalroNix.ResultClassStructure;
using System.Collections.Generic;

namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// Has no members of its own beyond the nested types, so it serves only to group them under one
    /// name.
    /// </summary>
    public class ColumnResult
    {
        /// <summary>
        /// Each array is static and has no initializer, so it is null until assigned and must be
        /// checked before use; one assignment replaces the drawing for every reader.
        /// </summary>
        public static class DrawingDisplay
        {
            public static byte[] Column2DSection { get; set; }
            public static byte[] ColumnInterActionDiagram { get; set; }
            public static byte[] Column2DStirrupSection { get; set; }
        }

        #region Slenderness

        /// <summary>
        /// Each static property starts as a fresh, zero-filled instance. The Set and Get helpers
        /// take the target object as an argument rather than reading these properties, so callers
        /// may fill either these shared instances or objects of their own. Because the result
        /// groups are classes, writing through one reference changes what every holder of that
        /// instance sees.
        /// </summary>
        public static class SlendernessResults
        {
            public static SlenderCheckValues SlenderCheckResult { get; set; } = new SlenderCheckValues();
            public static Values KResult { get; set; } = new Values();
            public static KsValues KsResult { get; set; } = new KsValues();
            public static SumѰValues SumѰResult { get; set; } = new SumѰValues();
            public static ѰValues ѰResult { get; set; } = new ѰValues();
            public static CmValues CmResult { get; set; } = new CmValues();
            public static MagnificationValues MagnificationResult { get; set; } = new MagnificationValues();
            public static MagnifiedMomentValues MagnifiedMomentResult { get; set; } = new MagnifiedMomentValues();

            /// <summary>
            /// Writes one axis of all seven checks at once: isAlongX true stores each argument into
            /// the X component, false into Y, and the other axis is left alone. A full record needs
            /// two calls; for example, kLr 22.5 with true and then 18.0 with false leaves kLr at X
            /// 22.5 and Y 18.0. Remark is stored as a double like the rest. A null record or a null
            /// member pair throws on first access.
            /// </summary>
            public static void SetSlenderCheckValues(
                SlenderCheckValues SlenderCheckValues, bool isAlongX,
                double r,
                double kLr,
                double SwayLimit,
                double NonSwayLimit,
                double Limit,
                double UseLimit,
                double Remark
                )
            {
                SetAxisValue(SlenderCheckValues.r, isAlongX, r);
                SetAxisValue(SlenderCheckValues.kLr, isAlongX, kLr);
                SetAxisValue(SlenderCheckValues.SwayLimit, isAlongX, SwayLimit);
                SetAxisValue(SlenderCheckValues.NonSwayLimit, isAlongX, NonSwayLimit);
                SetAxisValue(SlenderCheckValues.Limit, isAlongX, Limit);
                // The UseLimit argument lands in the UserLimit property, the same slot that
                // GetSlenderCheckValues reads back under the tuple name UseLimit.
                SetAxisValue(SlenderCheckValues.UserLimit, isAlongX, UseLimit);
                SetAxisValue(SlenderCheckValues.Remark, isAlongX, Remark);
            }

            /// <summary>
            /// Reads the axis chosen by isAlongX in the same order and under the same names as the
            /// Set parameters, so a Get with the same flag returns what Set stored; slots never
            /// written read as 0.
            /// </summary>
            public static (
                double r,
                double kLr,
                double SwayLimit,
                double NonSwayLimit,
                double Limit,
                double UseLimit,
                double Remark) GetSlenderCheckValues(SlenderCheckValues SlenderCheckValues, bool isAlongX)
            => (
                GetAxisValue(SlenderCheckValues.r, isAlongX),
                GetAxisValue(SlenderCheckValues.kLr, isAlongX),
                GetAxisValue(SlenderCheckValues.SwayLimit, isAlongX),
                GetAxisValue(SlenderCheckValues.NonSwayLimit, isAlongX),
                GetAxisValue(SlenderCheckValues.Limit, isAlongX),
                GetAxisValue(SlenderCheckValues.UserLimit, isAlongX),
                GetAxisValue(SlenderCheckValues.Remark, isAlongX));

            /// <summary>
            /// Unlike the other setters, this one fills both axes in one call, putting kx into X
            /// and ky into Y of a single Values pair.
            /// </summary>
            public static void SetKValues(Values kResult, double kx, double ky)
            {
                SetAxisValue(kResult, true, kx);
                SetAxisValue(kResult, false, ky);
            }

            /// <summary>
            /// Returns (X, Y) as an unnamed tuple, so callers see Item1 for kx and Item2 for ky.
            /// </summary>
            public static (double, double) GetKValues(Values kResult) => (GetAxisValue(kResult, true), GetAxisValue(kResult, false));

            /// <summary>
            /// Stores kns and ks in the axis picked by isAlongX, each in its own Values pair.
            /// </summary>
            public static void SetKsValues(KsValues ksResult, bool isAlongX, double kns, double ks)
            {
                SetAxisValue(ksResult.kns, isAlongX, kns);
                SetAxisValue(ksResult.ks, isAlongX, ks);
            }
            /// <summary>
            /// Returns (kns, ks) for the chosen axis, in the order they were set.
            /// </summary>
            public static (double, double) GetKsValues(KsValues ksResult, bool isAlongX)
                => (GetAxisValue(ksResult.kns, isAlongX), GetAxisValue(ksResult.ks, isAlongX));

            /// <summary>
            /// Addresses one of eight slots per record: isTop chooses ѰTop or ѰBot in both the Beam
            /// and Column groups, and isAlongX chooses the component. With isAlongX false, isTop
            /// true, beam 3 and column 5, Beam.ѰTop.Y becomes 3 and Column.ѰTop.Y becomes 5, while
            /// the bottom pairs and the X components keep their values.
            /// </summary>
            public static void SetSumѰValues(SumѰValues sumѰResult, bool isAlongX, bool isTop, double beam, double column)
            {
                // The locals refer to the stored Values objects, not copies, because Values is a
                // class, so writing through them updates the record.
                Values BeamResult = isTop ? sumѰResult.Beam.ѰTop : sumѰResult.Beam.ѰBot;
                Values ColumnResult = isTop ? sumѰResult.Column.ѰTop : sumѰResult.Column.ѰBot;
                SetAxisValue(BeamResult, isAlongX, beam);
                SetAxisValue(ColumnResult, isAlongX, column);
            }

            /// <summary>
            /// Uses the same top or bottom and axis selection as SetSumѰValues and returns (beam,
            /// column) for that slot.
            /// </summary>
            public static (double, double) GetSumѰValues(SumѰValues sumѰResult, bool isAlongX, bool isTop)
            {
                Values BeamResult = isTop ? sumѰResult.Beam.ѰTop : sumѰResult.Beam.ѰBot;
                Values ColumnResult = isTop ? sumѰResult.Column.ѰTop : sumѰResult.Column.ѰBot;
                return (GetAxisValue(BeamResult, isAlongX), GetAxisValue(ColumnResult, isAlongX));
            }

            /// <summary>
            /// Writes psiTop and psiBot into the chosen axis of ѰTop and ѰBot; this group has no
            /// Beam and Column split.
            /// </summary>
            public static void SetѰResult(ѰValues ѰResult, bool isAlongX, double psiTop, double psiBot)
            {
                SetAxisValue(ѰResult.ѰTop, isAlongX, psiTop);
                SetAxisValue(ѰResult.ѰBot, isAlongX, psiBot);
            }
            /// <summary>
            /// Returns (top, bottom) for the chosen axis.
            /// </summary>
            public static (double, double) GetѰResult(ѰValues ѰResult, bool isAlongX)
                => (GetAxisValue(ѰResult.ѰTop, isAlongX), GetAxisValue(ѰResult.ѰBot, isAlongX));

            /// <summary>
            /// Stores mRatio and cm in the chosen axis of MRatio and Cm.
            /// </summary>
            public static void SetCmValues(CmValues cmValuesResult, bool isAlongX, double mRatio, double cm)
            {
                SetAxisValue(cmValuesResult.MRatio, isAlongX, mRatio);
                SetAxisValue(cmValuesResult.Cm, isAlongX, cm);
            }

            /// <summary>
            /// Returns (mRatio, cm) for the chosen axis.
            /// </summary>
            public static (double, double) GetCmValues(CmValues cmValuesResult, bool isAlongX)
                => (GetAxisValue(cmValuesResult.MRatio, isAlongX), GetAxisValue(cmValuesResult.Cm, isAlongX));

            /// <summary>
            /// Writes all five magnification terms for one axis, each into its own pair.
            /// </summary>
            public static void SetMagnificationValues(MagnificationValues magnificationResult, bool isAlongX,
                double betadns, double eIeff, double pc, double pu, double delta)
            {
                SetAxisValue(magnificationResult.Βetadns, isAlongX, betadns);
                SetAxisValue(magnificationResult.EIeff, isAlongX, eIeff);
                SetAxisValue(magnificationResult.Pc, isAlongX, pc);
                SetAxisValue(magnificationResult.Pu, isAlongX, pu);
                SetAxisValue(magnificationResult.Delta, isAlongX, delta);
            }

            /// <summary>
            /// Returns the five terms in setter order (betadns, eIeff, pc, pu, delta) as an unnamed
            /// tuple.
            /// </summary>
            public static (double, double, double, double, double) GetMagnificationValues(MagnificationValues magnificationResult, bool isAlongX)
                => (
                    GetAxisValue(magnificationResult.Βetadns, isAlongX),
                    GetAxisValue(magnificationResult.EIeff, isAlongX),
                    GetAxisValue(magnificationResult.Pc, isAlongX),
                    GetAxisValue(magnificationResult.Pu, isAlongX),
                    GetAxisValue(magnificationResult.Delta, isAlongX));

            /// <summary>
            /// The flag is named isAlongTop but works like isAlongX elsewhere: true writes every
            /// argument into the X component and false into Y. MminX and MminY are separate pairs,
            /// each with its own X and Y, so the flag never chooses between them. With isAlongTop
            /// false and mMinX 12, MminX.Y becomes 12 and MminX.X keeps its earlier value.
            /// </summary>
            public static void SetMagnifiedMomentValues(MagnifiedMomentValues magnifiedMomentResult, bool isAlongTop,
                double momentResult, double emin, double mMinX, double mMinY, double mUsedX, double mUsedY, double mCx, double mCy)
            {
                SetAxisValue(magnifiedMomentResult.MomentResult, isAlongTop, momentResult);
                SetAxisValue(magnifiedMomentResult.Emin, isAlongTop, emin);
                SetAxisValue(magnifiedMomentResult.MminX, isAlongTop, mMinX);
                SetAxisValue(magnifiedMomentResult.MminY, isAlongTop, mMinY);
                SetAxisValue(magnifiedMomentResult.MusedX, isAlongTop, mUsedX);
                SetAxisValue(magnifiedMomentResult.MusedY, isAlongTop, mUsedY);
                SetAxisValue(magnifiedMomentResult.McX, isAlongTop, mCx);
                SetAxisValue(magnifiedMomentResult.McY, isAlongTop, mCy);
            }

            /// <summary>
            /// Reads the eight values from the component chosen by isAlongTop, in the order the
            /// setter takes them.
            /// </summary>
            public static (double, double, double, double, double, double, double, double) GetMagnifiedMomentValues(MagnifiedMomentValues magnifiedMomentResult, bool isAlongTop)
                => (
                    GetAxisValue(magnifiedMomentResult.MomentResult, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.Emin, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.MminX, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.MminY, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.MusedX, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.MusedY, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.McX, isAlongTop),
                    GetAxisValue(magnifiedMomentResult.McY, isAlongTop));



            /// <summary>
            /// Together with GetAxisValue, this is where an axis flag maps to a component: true
            /// means X and false means Y. Every Set method above goes through it, so changing this
            /// mapping changes how every stored value is matched by its Get method.
            /// </summary>
            private static void SetAxisValue(Values values, bool isAlongX, double value)
            {
                if (isAlongX) values.X = value; else values.Y = value;
            }
            /// <summary>
            /// Mirror of SetAxisValue. Components never written read as 0, the default for double
            /// properties.
            /// </summary>
            private static double GetAxisValue(Values values, bool isAlongX) => isAlongX ? values.X : values.Y;

            /// <summary>
            /// Seven X/Y pairs, one per check quantity, each created on construction. The setters
            /// therefore meet a null pair only if a caller replaces one, which the public setters
            /// allow.
            /// </summary>
            public class SlenderCheckValues
            {
                public Values r { get; set; } = new Values();
                public Values kLr { get; set; } = new Values();
                public Values SwayLimit { get; set; } = new Values();
                public Values NonSwayLimit { get; set; } = new Values();
                public Values Limit { get; set; } = new Values();
                public Values UserLimit { get; set; } = new Values();
                public Values Remark { get; set; } = new Values();
            }

            /// <summary>
            /// The basic pair under every result group; both components start at 0.
            /// </summary>
            public class Values { public double X { get; set; } public double Y { get; set; } }

            /// <summary>
            /// Keeps kns and ks as separate pairs so each axis carries both values.
            /// </summary>
            public class KsValues { public Values kns { get; set; } = new Values(); public Values ks { get; set; } = new Values(); }

            /// <summary>
            /// Nests two ѰValues, so Beam and Column each get their own top and bottom pair, eight
            /// numbers in all.
            /// </summary>
            public class SumѰValues { public ѰValues Beam { get; set; } = new ѰValues(); public ѰValues Column { get; set; } = new ѰValues(); }

            /// <summary>
            /// Top and bottom pairs, each with X and Y, giving four numbers per instance.
            /// </summary>
            public class ѰValues { public Values ѰTop { get; set; } = new Values(); public Values ѰBot { get; set; } = new Values(); }

            public class CmValues
            {
                public Values MRatio { get; set; } = new Values();
                public Values Cm { get; set; } = new Values();
            }

            public class MagnificationValues
            {
                public Values Βetadns { get; set; } = new Values();
                public Values EIeff { get; set; } = new Values();
                public Values Pc { get; set; } = new Values();
                public Values Pu { get; set; } = new Values();
                public Values Delta { get; set; } = new Values();
            }

            /// <summary>
            /// Eight pairs created eagerly; each property name selects a pair, and the isAlongTop
            /// flag selects the component inside it.
            /// </summary>
            public class MagnifiedMomentValues
            {
                public Values MomentResult { get; set; } = new Values();
                public Values Emin { get; set; } = new Values();
                public Values MminX { get; set; } = new Values();
                public Values MminY { get; set; } = new Values();
                public Values MusedX { get; set; } = new Values();
                public Values MusedY { get; set; } = new Values();
                public Values McX { get; set; } = new Values();
                public Values McY { get; set; } = new Values();
            }

        }


        #endregion

        /// <summary>
        /// Every member is static, so one set of calculation results exists for the whole process,
        /// and a reader gets whatever was last assigned, or the initializer value if nothing was.
        /// </summary>
        public class ColumnCalculationResult
        {
            public static double TempPuPuAllow { get; set; } = 0.0; //These temporary variables are for the interaction diagram
            public static double TempBiaxial { get; set; } = 0.0;
            public static bool Show3DInterAction { get; set; } = false;
            public static double PuMax { get; set; } = 0.0;

            public static string Result { get; set; } = "82";

            public static string AutoCalculate { get; set; } = "Cal";

            /// <summary>
            /// These seven factors start with preset values but have public setters, so any caller
            /// can replace them for the whole process; later code reads the last assignment, not
            /// necessarily the initializer.
            /// </summary>
            public static double PhiMax { get; set; } = 0.9;
            public static double PhiMin { get; set; } = 0.65;
            public static double Betta1 { get; set; } = 0.9011;
            public static double Α1 { get; set; } = 0.85;
            public static double K1 { get; set; } = 0.8;
            public static double Εcl { get; set; } = 0.8;
            public static double Εtl { get; set; } = 0.003;

            /// <summary>
            /// These extents have no initializer, so they read 0 until assigned.
            /// </summary>
            public static double AxialMaximum { get; set; }
            public static double AxialMinimum { get; set; }
            public static double MomentXMaximum { get; set; }
            public static double MomentYMaximum { get; set; }
            public static double SpacingXMaximum { get; set; }
            public static double SpacingYMaximum { get; set; }
            /// <summary>
            /// The three labels are null until assigned; Axis3DLabel.Build returns one with its
            /// texts already computed.
            /// </summary>
            internal static Axis3DLabel XAxisLabel { get; set; }
            internal static Axis3DLabel YAxisLabel { get; set; }
            internal static Axis3DLabel ZAxisLabel { get; set; }

            /// <summary>
            /// The summary objects and lists are created eagerly, so before any run fills them
            /// readers find empty lists and zero or default values rather than null.
            /// </summary>
            internal static ColumnCodeCheckSummary CodeCheckSumm { get; set; } = new ColumnCodeCheckSummary();
            internal static ColumnShearDesignSummary ShearDesignSumm { get; set; } = new ColumnShearDesignSummary();
            internal static ColumnFlexuralDesignSummary FlexDesignSumm { get; set; } = new ColumnFlexuralDesignSummary();
            internal static List<GraphicsShadeData> ShadingDataValue { get; set; } = new List<GraphicsShadeData>();
            internal static double ContourScalarMin { get; set; } = 0.0;
            internal static double ContourScalarMax { get; set; } = 1.0;
            internal static List<ColumnInterActionDiagramData3DResult> ResultData3D { get; set; } = new List<ColumnInterActionDiagramData3DResult>();
            /// <summary>
            /// Unlike the members above, these two are fields, not properties, though they are also
            /// static and start as empty lists.
            /// </summary>
            internal static List<ColumnInterActionDiagramData> intActDiaAlongX = new List<ColumnInterActionDiagramData>();
            internal static List<ColumnInterActionDiagramData> intActDiaAlongY = new List<ColumnInterActionDiagramData>();
        }


        /// <summary>
        /// Each check has five static members in one pattern: code section text, description,
        /// required value, provided value and result status. Strings start empty and numbers at 0,
        /// so an unfilled check reads as blank rather than null. Because every member is static,
        /// all code using this type sees one shared set.
        /// </summary>
        public class ColumnCodeCheckSummary
        {
            public static string NSCP418721aCodeSection { get; set; } = string.Empty;
            public static string NSCP418721aDescription { get; set; } = string.Empty;
            public static double NSCP418721aRequired { get; set; } = 0.0;
            public static double NSCP418721aProvided { get; set; } = 0.0;
            public static string NSCP418721aResultStatus { get; set; } = string.Empty;

            public static string NSCP418721bCodeSection { get; set; } = string.Empty;
            public static string NSCP418721bDescription { get; set; } = string.Empty;
            public static double NSCP418721bRequired { get; set; } = 0.0;
            public static double NSCP418721bProvided { get; set; } = 0.0;
            public static string NSCP418721bResultStatus { get; set; } = string.Empty;

            public static string NSCP418741CodeSection { get; set; } = string.Empty;
            public static string NSCP418741Description { get; set; } = string.Empty;
            public static double NSCP418741Required { get; set; } = 0.0;
            public static double NSCP418741Provided { get; set; } = 0.0;
            public static string NSCP418741ResultStatus { get; set; } = string.Empty;

            /// <summary>
            /// The 418752 and 418754 checks each come as X and Y variants with a full set of five
            /// members apiece, while the other checks have a single set.
            /// </summary>
            public static string NSCP418752XCodeSection { get; set; } = string.Empty;
            public static string NSCP418752XDescription { get; set; } = string.Empty;
            public static double NSCP418752XRequired { get; set; } = 0.0;
            public static double NSCP418752XProvided { get; set; } = 0.0;
            public static string NSCP418752XResultStatus { get; set; } = string.Empty;

            public static string NSCP418752YCodeSection { get; set; } = string.Empty;
            public static string NSCP418752YDescription { get; set; } = string.Empty;
            public static double NSCP418752YRequired { get; set; } = 0.0;
            public static double NSCP418752YProvided { get; set; } = 0.0;
            public static string NSCP418752YResultStatus { get; set; } = string.Empty;

            public static string NSCP418753CodeSection { get; set; } = string.Empty;
            public static string NSCP418753Description { get; set; } = string.Empty;
            public static double NSCP418753Required { get; set; } = 0.0;
            public static double NSCP418753Provided { get; set; } = 0.0;
            public static string NSCP418753ResultStatus { get; set; } = string.Empty;

            public static string NSCP418754XCodeSection { get; set; } = string.Empty;
            public static string NSCP418754XDescription { get; set; } = string.Empty;
            public static double NSCP418754XRequired { get; set; } = 0.0;
            public static double NSCP418754XProvided { get; set; } = 0.0;
            public static string NSCP418754XResultStatus { get; set; } = string.Empty;

            public static string NSCP418754YCodeSection { get; set; } = string.Empty;
            public static string NSCP418754YDescription { get; set; } = string.Empty;
            public static double NSCP418754YRequired { get; set; } = 0.0;
            public static double NSCP418754YProvided { get; set; } = 0.0;
            public static string NSCP418754YResultStatus { get; set; } = string.Empty;

            public static string NSCP418755CodeSection { get; set; } = string.Empty;
            public static string NSCP418755Description { get; set; } = string.Empty;
            public static double NSCP418755Required { get; set; } = 0.0;
            public static double NSCP418755Provided { get; set; } = 0.0;
            public static string NSCP418755ResultStatus { get; set; } = string.Empty;
        }

        /// <summary>
        /// Instance-based, unlike the static summaries: each object holds two load cases, and each
        /// case has an X and a Y remark.
        /// </summary>
        public class ColumnShearDesignSummary
        {
            public ShearDesign LCase1 { get; set; } = new ShearDesign();

            public ShearDesign LCase2 { get; set; } = new ShearDesign();

            /// <summary>
            /// Name has no initializer and stays null until set, while both remarks are created
            /// eagerly.
            /// </summary>
            public class ShearDesign
            {
                public string Name { get; set; }

                public ShearRemark ShearRemarkX { get; set; } = new ShearRemark();

                public ShearRemark ShearRemarkY { get; set; } = new ShearRemark();
            }

            public class ShearRemark
            {
                public double Capacity { get; set; }

                public double Ratio { get; set; }

                public double Spacing { get; set; }

                /// <summary>
                /// Returns the three numbers as a named tuple so callers can deconstruct them in
                /// one step. The tuple holds copies of the doubles, so later changes to the object
                /// do not show up in a tuple already taken.
                /// </summary>
                public (double Capacity,
                    double Ratio,
                    double Spacing) ToTuple() => (
                        this.Capacity,
                        this.Ratio,
                        this.Spacing);

            }

        }


        /// <summary>
        /// Same layout as the shear summary: two load cases, each with a remark, a ratio pair and a
        /// moment pair.
        /// </summary>
        public class ColumnFlexuralDesignSummary
        {
            public FlexuralDesign LCase1 { get; set; } = new FlexuralDesign();

            public FlexuralDesign LCase2 { get; set; } = new FlexuralDesign();

            public class FlexuralDesign
            {
                /// <summary>
                /// Remark has no initializer, so it is null until set.
                /// </summary>
                public string Remark { get; set; }

                public Ratio FRatio { get; set; } = new Ratio();

                public Moment FSecMoment { get; set; } = new Moment();
            }

            public class Ratio
            {
                public double Puallow { get; set; }

                public double Biaxial { get; set; }

                /// <summary>
                /// Named tuple of the two ratios in property order.
                /// </summary>
                public (double Puallow,
                    double Biaxial) ToTuple() => (
                        this.Puallow,
                        this.Biaxial);
                
            }

            public class Moment
            {
                public double AlongX { get; set; }

                public double AlongY { get; set; }

                /// <summary>
                /// The tuple calls its elements X and Y while the properties are AlongX and AlongY,
                /// so deconstruction by name uses the shorter names.
                /// </summary>
                public (double X,
                    double Y) ToTuple() => (
                        this.AlongX,
                        this.AlongY);
                
            }
        }

        /// <summary>
        /// Static arrays with no initializer, null until a run assigns them. Every reader shares
        /// the same array objects, so an element written through one reference is seen everywhere.
        /// </summary>
        public class ColumnInteractionDiagram
        {
            public static double[] PhiPnix { get; set; }
            public static double[] PhiMnix { get; set; }
            public static double[] Mx_iCase1 { get; set; }
            public static double[] My_iCase1 { get; set; }
            public static double[] PhiPniy { get; set; }
            public static double[] PhiMniy { get; set; }
            public static double[] Mx_iCase2 { get; set; }
            public static double[] My_iCase2 { get; set; }
        }

        /// <summary>
        /// Immutable once built: all setters are private and only the constructor assigns them.
        /// </summary>
        public class ColumnInterActionDiagramData
        {
            public double Axial { get; private set; }
            public double Moment { get; private set; }
            public double PhiAxial { get; private set; }
            public double PhiMoment { get; private set; }
            public double Phi { get; private set; }
            public double Ci { get; private set; }

            /// <summary>
            /// Parameters come in the order ci, axial, moment, phi, phiAxial, phiMoment, which
            /// differs from the property order above, so positional calls must follow this list.
            /// </summary>
            public ColumnInterActionDiagramData(double ci, double axial, double moment, double phi,
                double phiAxial, double phiMoment)
            {
                this.Ci = ci;
                Axial = axial;
                Moment = moment;
                Phi = phi;
                PhiAxial = phiAxial;
                PhiMoment = phiMoment;
            }
        }

        /// <summary>
        /// Unlike ColumnInterActionDiagramData, its properties have public setters, so values can
        /// change after construction.
        /// </summary>
        public class ColumnInterActionDiagramData3DResult
        {
            /// <summary>
            /// The rstA argument is stored in the property spelled RrstA. The four AtAngle arrays
            /// are not set here and stay null until assigned.
            /// </summary>
            public ColumnInterActionDiagramData3DResult(double rstPNrd, double rstA, double rstphiPu, double rstphiMnix,
                double rstphiMniy, double rstPhi)
            {
                this.RstPhi = rstPhi;
                this.RstPNrd = rstPNrd;
                this.RrstA = rstA;
                this.RstphiPu = rstphiPu;
                this.RstphiMnix = rstphiMnix;
                this.RstphiMniy = rstphiMniy;
            }
            public double RstPNrd { get; set; }
            public double RrstA { get; set; }
            public double RstphiPu { get; set; }
            public double RstphiMnix { get; set; }
            public double RstphiMniy { get; set; }
            public double RstPhi { get; set; }
            public double[] PnAtAngle { get; set; }
            public double[] MnxAtAngle { get; set; }
            public double[] MnyAtAngle { get; set; }
            public double[] PhiAtAngle { get; set; }
        }

        /// <summary>
        /// The constructor parameters have the same names as the properties, so the this qualifier
        /// is what makes each assignment reach the property rather than the parameter.
        /// </summary>
        public class ColumnInterActionDiagramData2DResult
        {
            public double Axial { get; set; }
            public double Moment { get; set; }
            public ColumnInterActionDiagramData2DResult(double Axial, double Moment)
            {
                this.Axial = Axial;
                this.Moment = Moment;
            }
        }

        /// <summary>
        /// One row per member and load combination, with axial force, moments and shears plus their
        /// End counterparts; all setters are private, so a row cannot change after construction.
        /// </summary>
        public class ColumnCombinedFlexuralDesignSummaryData
        {
            public int Member { get; private set; }
            public string LoadCombinationName { get; private set; }
            public double AxialForce { get; private set; }
            public double MomentX { get; private set; }
            public double MomentY { get; private set; }
            public double ShearX { get; private set; }
            public double ShearY { get; private set; }
            public double AxialForceEnd { get; private set; }
            public double MomentXEnd { get; private set; }
            public double MomentYEnd { get; private set; }
            public double ShearXEnd { get; private set; }
            public double ShearYEnd { get; private set; }
            public string Remark { get; private set; }
            public double PuallowRatio { get; private set; }
            public double BiaxialRatio { get; private set; }
            public double SecondMomentX { get; private set; }
            public double SecondMomentY { get; private set; }

            /// <summary>
            /// This overload leaves SecondMomentX and SecondMomentY at 0, so such a row cannot be
            /// told apart from one whose two second moments really were 0.
            /// </summary>
            public ColumnCombinedFlexuralDesignSummaryData(int member, string loadCombinationName, double axialForce, double momentX, double momentY, double shearX, double shearY,
                double axialForceEnd, double momentXEnd, double momentYEnd, double shearXEnd, double shearYEnd, string remark,
                double puallowRatio, double biaxialRatio)
            {
                Member = member;
                LoadCombinationName = loadCombinationName;
                AxialForce = axialForce;
                MomentX = momentX;
                MomentY = momentY;
                ShearX = shearX;
                ShearY = shearY;
                AxialForceEnd = axialForceEnd;
                MomentXEnd = momentXEnd;
                MomentYEnd = momentYEnd;
                ShearXEnd = shearXEnd;
                ShearYEnd = shearYEnd;
                Remark = remark;
                PuallowRatio = puallowRatio;
                BiaxialRatio = biaxialRatio;
            }

            /// <summary>
            /// Same assignments as the shorter overload, plus SecondMomentX and SecondMomentY.
            /// </summary>
            public ColumnCombinedFlexuralDesignSummaryData(int member, string loadCombinationName, double axialForce, double momentX, double momentY, double shearX, double shearY,
                double axialForceEnd, double momentXEnd, double momentYEnd, double shearXEnd, double shearYEnd, string remark,
                double puallowRatio, double biaxialRatio, double secondMomentX, double secondMomentY)
            {
                Member = member;
                LoadCombinationName = loadCombinationName;
                AxialForce = axialForce;
                MomentX = momentX;
                MomentY = momentY;
                ShearX = shearX;
                ShearY = shearY;
                AxialForceEnd = axialForceEnd;
                MomentXEnd = momentXEnd;
                MomentYEnd = momentYEnd;
                ShearXEnd = shearXEnd;
                ShearYEnd = shearYEnd;
                Remark = remark;
                PuallowRatio = puallowRatio;
                BiaxialRatio = biaxialRatio;
                SecondMomentX = secondMomentX;
                SecondMomentY = secondMomentY;
            }
        }

        /// <summary>
        /// The instance values describe one load combination and cannot change after construction.
        /// </summary>
        public class ColumnShearDesignSummaryData
        {
            public string LoadCombination { get; private set; }
            public double Capacity_AlongX { get; private set; }
            public double Ratio_AlongX { get; private set; }
            public double SpacingReq_AlongX { get; private set; }
            public double Capacity_AlongY { get; private set; }
            public double Ratio_AlongY { get; private set; }
            public double SpacingReq_AlongY { get; private set; }

            public ColumnShearDesignSummaryData(string loadCombination, double capacity_AlongX, double ratio_AlongX, double spacingReq_AlongX,
                double capacity_AlongY, double ratio_AlongY, double spacingReq_AlongY)
            {
                LoadCombination = loadCombination;
                Capacity_AlongX = capacity_AlongX;
                Ratio_AlongX = ratio_AlongX;
                SpacingReq_AlongX = spacingReq_AlongX;
                Capacity_AlongY = capacity_AlongY;
                Ratio_AlongY = ratio_AlongY;
                SpacingReq_AlongY = spacingReq_AlongY;
            }

            /// <summary>
            /// These four are static, so every row shares them rather than keeping its own per load
            /// combination; setting them while handling one row changes what all rows report.
            /// </summary>
            public static double ShearArea_alongX { get; set; }
            public static double ShearDe_alongX { get; set; }
            public static double ShearArea_alongY { get; set; }
            public static double ShearDe_alongY { get; set; }

        }

        /// <summary>
        /// Produces evenly spaced text labels between MinValue and MaxValue. All properties have
        /// private setters, so the range and count can be given only through Build, which sets them
        /// and then calls Refresh.
        /// </summary>
        public class Axis3DLabel
        {
            public float MinValue { get; private set; }

            public float MaxValue { get; private set; }

            public float MaxLabelLength { get; private set; }

            public List<LabelInfo> Labels { get; private set; }

            /// <summary>
            /// Stored as float though Build takes an int; Refresh uses it both in the step divisor
            /// and as the loop bound.
            /// </summary>
            public float NumberOfLabels { get; private set; }

            /// <summary>
            /// Rebuilds Labels from scratch, so repeated calls never pile up entries. The range is
            /// divided into NumberOfLabels - 1 gaps so the first label sits at MinValue and the
            /// last at MaxValue: from 0 to 10 with 5 labels the step is 2.5 and the texts are 0.0,
            /// 2.5, 5.0, 7.5 and 10.0. MaxLabelLength is reset to 0 at the start.
            /// </summary>
            public void Refresh()
            {
                this.Labels = new List<Axis3DLabel.LabelInfo>();
                this.MaxLabelLength = 0.0f;
                float minValue = this.MinValue;
                // With one label the divisor is 0; float division does not throw, and the loop
                // adds a single label at MinValue before the step is ever applied. A count of zero
                // or less leaves the list empty.
                float step = (this.MaxValue - this.MinValue) / (this.NumberOfLabels - 1f);
                for (int index = 0; (double)index < (double)this.NumberOfLabels; ++index)
                {
                    // The 0.0 format gives one decimal place and uses the current culture's
                    // decimal separator.
                    this.Labels.Add(new Axis3DLabel.LabelInfo()
                    {
                        Text = minValue.ToString("0.0")
                    });
                    // The running sum carries float rounding forward, so later values may drift a
                    // little from MinValue plus index times step; formatting to one decimal hides
                    // small drift.
                    minValue += step;
                }
            }

            /// <summary>
            /// The object initializer can use the private setters because it runs inside the class.
            /// The empty Labels list it sets is replaced by Refresh straight away.
            /// </summary>
            public static Axis3DLabel Build(float minValue, float maxValue, int numberOfLabels)
            {
                Axis3DLabel axis3DLabel = new Axis3DLabel()
                {
                    Labels = new List<Axis3DLabel.LabelInfo>(),
                    MinValue = minValue,
                    MaxValue = maxValue,
                    NumberOfLabels = (float)numberOfLabels,
                    MaxLabelLength = 0.0f
                };
                axis3DLabel.Refresh();
                return axis3DLabel;
            }

            public class LabelInfo
            {
                public string Text { get; set; }
            }
        }


    }


}
