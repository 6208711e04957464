using TalroNix.Common.HelperFunction;


namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Extraction functions specifically for STAAD
    /// </summary>
    internal partial class ExtractSTAADResult
    {
    }
}
