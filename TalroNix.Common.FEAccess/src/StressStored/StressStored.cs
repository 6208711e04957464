/*
 * Holds read-only records for load combination lists and for per-member ultimate forces at both
 * element ends. Every property has a private setter assigned only in its constructor, so a record
 * does not change after creation. Both types are internal to the assembly.
 */
namespace TalroNix.Common.FEAccess.StressStored
{
    internal class LoadCombinationData
    {
        public int CaseNumber { get; private set; }

        public string CaseTitle { get; private set; }

        /// <summary>
        /// Stores the number and title exactly as given. The beam case tables in API read only
        /// CaseTitle.
        /// </summary>
        public LoadCombinationData(int caseNumber, string caseTitle)
        {
            CaseNumber = caseNumber;
            CaseTitle = caseTitle;
        }
    }

    internal class UltimateStressData
    {
        public int Member { get; private set; }

        public string LoadCombinationName { get; private set; }

        // Start Node:
        public double AxialForce { get; private set; }
        public double MomentX { get; private set; }
        public double MomentY { get; private set; }

        public double ShearX { get; private set; }
        public double ShearY { get; private set; }

        // End Node:
        public double AxialForceEnd { get; private set; }
        public double MomentXEnd { get; private set; }
        public double MomentYEnd { get; private set; }

        public double ShearXEnd { get; private set; }
        public double ShearYEnd { get; private set; }

        public double TorsionStart { get; private set; }
        public double TorsionEnd { get; private set; }

        /// <summary>
        /// All twelve force values are positional doubles, so passing them in the wrong order
        /// compiles silently. The order is axial, moment X, moment Y, shear X, shear Y for the
        /// start, the same five for the end, then torsion at start and at end.
        /// </summary>
        public UltimateStressData(int member, string loadCombinationName,
            double axialForce, double momentX, double momentY,
            double shearX, double shearY,
            double axialForceEnd, double momentXEnd, double momentYEnd,
            double shearXEnd, double shearYEnd,
            double torsionStart, double torsionEnd)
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

            TorsionStart = torsionStart;
            TorsionEnd = torsionEnd;
        }
    }
}
