// Stand-in for the ETABS API: the members the project calls, shared by the three API versions. It has no ETABS behind it.
namespace EtabsApi
{
    public interface cSapModel<TUnits, TForce, TLength, TTemperature, TItem, TPropType>
    {
        int SetPresentUnits(TUnits units);
        int SetPresentUnits_2(TForce force, TLength length, TTemperature temperature);
        cPointObj PointObj { get; }
        cFrameObj FrameObj { get; }
        cAreaObj AreaObj { get; }
        cCombo RespCombo { get; }
        cPropFrame<TPropType> PropFrame { get; }
        cAnalysisResults<TItem> Results { get; }
    }

    public interface cPointObj
    {
        int GetNameList(ref int count, ref string[] names);
        /// <summary>
        /// csys must be passed here; in ETABS it defaults to "Global".
        /// </summary>
        int GetAllPoints(ref int count, ref string[] names, ref double[] x, ref double[] y, ref double[] z, string csys);
        int GetRestraint(string name, ref bool[] value);
    }

    public interface cFrameObj
    {
        /// <summary>
        /// csys must be passed here; in ETABS it defaults to "Global".
        /// </summary>
        int GetAllFrames(ref int count, ref string[] names, ref string[] props, ref string[] stories,
                         ref string[] point1, ref string[] point2,
                         ref double[] point1X, ref double[] point1Y, ref double[] point1Z,
                         ref double[] point2X, ref double[] point2Y, ref double[] point2Z, ref double[] angle,
                         ref double[] offset1X, ref double[] offset2X, ref double[] offset1Y, ref double[] offset2Y,
                         ref double[] offset1Z, ref double[] offset2Z, ref int[] cardinalPoint, string csys);
    }

    public interface cAreaObj
    {
        int GetNameList(ref int count, ref string[] names);
        int GetPoints(string name, ref int count, ref string[] points);
    }

    public interface cCombo
    {
        int GetNameList(ref int count, ref string[] names);
    }

    public interface cPropFrame<TPropType>
    {
        int GetMaterial(string name, ref string material);
        int GetTypeOAPI(string name, ref TPropType propType);
        int GetRectangle(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                         ref int color, ref string notes, ref string guid);
        int GetCircle(string name, ref string fileName, ref string material, ref double t3,
                      ref int color, ref string notes, ref string guid);
        int GetISection(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                        ref double tf, ref double tw, ref double t2b, ref double tfb,
                        ref int color, ref string notes, ref string guid);
        int GetChannel(string name, ref string fileName, ref string material, ref double t3, ref double t2,
                       ref double tf, ref double tw, ref int color, ref string notes, ref string guid);
    }

    public interface cAnalysisResults<TItem>
    {
        cAnalysisResultsSetup Setup { get; }
        int JointReact(string name, TItem itemType, ref int count, ref string[] obj, ref string[] elm,
                       ref string[] loadCase, ref string[] stepType, ref double[] stepNum,
                       ref double[] f1, ref double[] f2, ref double[] f3, ref double[] m1, ref double[] m2, ref double[] m3);
        int FrameForce(string name, TItem itemType, ref int count, ref string[] obj, ref double[] objSta,
                       ref string[] elm, ref double[] elmSta, ref string[] loadCase, ref string[] stepType, ref double[] stepNum,
                       ref double[] p, ref double[] v2, ref double[] v3, ref double[] t, ref double[] m2, ref double[] m3);
    }

    public interface cAnalysisResultsSetup
    {
        int DeselectAllCasesAndCombosForOutput();
        int SetComboSelectedForOutput(string name, bool selected);
    }
}
