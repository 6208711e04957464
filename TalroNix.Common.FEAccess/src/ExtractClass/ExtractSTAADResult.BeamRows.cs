/*
 * Turns per-combination force samples for one beam mark into result rows. Each relevant load
 * combination is worked in parallel: the sampled forces of its segments are laid end to end along
 * the member, stress results are taken over three windows of the total length, and 21 values are
 * packed for that combination. A serial pass then writes one row per combination, in the order of
 * relevantCombos, and keeps running maxima for the service and ultimate sets. Those maxima become
 * two envelope rows appended last.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace TalroNix.Common.FEAccess.ExtractClass {
	internal partial class ExtractSTAADResult {

		private sealed partial class BeamExtractionState {

			/// <summary>
			/// Returns one row for each combo in either set, then the Ultimate and Service rows.
			/// With no such combos, only the two envelope rows are returned, all zero and with an
			/// empty node string. segLengths must hold every segment node that has forces, and each
			/// force entry needs at least 14 rows of at least 6 values.
			/// </summary>
			internal List<Dictionary<string , object>> BuildRows (string mark , (string markName , string grade , double area , double j , double iy , double iz , double length , double _) props , List<(int nodeno , bool revOrder)> segments , Dictionary<int , double> segLengths , Dictionary<(int nodeno, int combo) , double[][]> segForces) {
				// Both arrays are indexed like relevantCombos. Each parallel iteration writes only
				// its own slot k, and a slot stays null when the combo is in neither set.
				double[][] comboVals = new double[relevantCombos.Length][];
				string[] comboFrag = new string[relevantCombos.Length];
				
				// An exception thrown inside the body surfaces from Parallel.For wrapped in an
				// AggregateException.
				Parallel.For ( 0 , relevantCombos.Length , new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount } , k => {
					int comboNo = relevantCombos[k];
					bool svc = serviceSet.Contains ( comboNo );
					bool ult = ultimateSet.Contains ( comboNo );
					// Combos outside both sets produce no row and feed neither envelope.
					if (!svc && !ult) return;


					// Each segment is read as 14 equally spaced samples, which gives 13 intervals.
					const int sampleCount = 14;
					List<(double location , double axF , double sfzTop , double sfzBottom , double sfyTop , double sfyBottom , double my , double _)> memberMomentLength = new List<(double location , double axF , double sfzTop , double sfzBottom , double sfyTop , double sfyBottom , double my , double _)> (segments.Count * sampleCount);
					double cumLen = 0;
					string firstNodeNo = null;

					foreach (var ( nodeno , revOrder ) in segments) {
						// A segment with no forces for this combo is skipped entirely and adds
						// nothing to the member length, so the samples after it move closer to the
						// start.
						if (!segForces.TryGetValue ( (nodeno , comboNo) , out double[][] segRows )) continue;

						double nodeLen = segLengths[nodeno];
						// For example, a segment 6.5 long gives a step of 0.5.
						double step = nodeLen / (sampleCount - 1);

						for (int j = 0; j < sampleCount; j++) {
							// The last sample is pinned to nodeLen, so rounding in j * step cannot
							// leave the segment end short.
							double location = j == sampleCount - 1 ? nodeLen : j * step;
							// A reversed segment reads its rows from last to first, so locations
							// keep rising along the member.
							double[] raw = revOrder ? segRows[sampleCount - 1 - j] : segRows[j];
							// Each location is offset by the lengths of earlier segments.
							// raw[0..5] fill the axial, two shear pairs and moment fields in that
							// order, and the last field is 0.
							memberMomentLength.Add ( (
								cumLen + location ,
								raw[0] , raw[1] , raw[2] , raw[3] , raw[4] , raw[5] ,
								0
							) );
						}
						
						int firstNodeNoNum = nodeno;
						// After the loop this holds the node number of the last segment that had
						// forces, and it stays null if none did.
						firstNodeNo = firstNodeNoNum.ToString ();
						cumLen += nodeLen;
					}

					// 3 evaluation points along the member.
					var (point1StressFlange , point1StressWeb , memStressDesForFlange , memStressDesForWeb , stressS1 , stressS2 , stressS3) = this.Owner.BeamMemStressResult ( memberMomentLength , 0 , cumLen * 0.17 );
					// The three windows are the first 17%, the middle 33%–67% and the last 17% of
					// cumLen; a member 10 long gives 0–1.7, 3.3–6.7 and 8.3–10.
					var (point2StressFlange , point2StressWeb , point2MemStressDesForFlange , point2MemStressDesForWeb , point2StressS1 , point2StressS2 , sampleStressS6) = this.Owner.BeamMemStressResult ( memberMomentLength , cumLen * 0.33 , cumLen * 0.67 );
					var (point3StressFlange , point3StressWeb , memStressDesForFlange2 , memStressDesForWeb2 , point3StressS1 , sampleStressS9 , sampleStressS10) = this.Owner.BeamMemStressResult ( memberMomentLength , cumLen * 0.83 , cumLen );

					// The first three values keep only positive results and the last three only
					// zero or negative ones, each as a magnitude rounded to 3 decimals. For
					// example, stressS2 = -2.5 gives 0, while stressS3 = -2.5 gives 2.5.
					double cFlexX = stressS2 <= 0 ? 0 : Math.Round ( Math.Abs ( stressS2 ) , 3 );
					double cFlexZ = point2StressS2 <= 0 ? 0 : Math.Round ( Math.Abs ( point2StressS2 ) , 3 );
					double cBendW = sampleStressS9 <= 0 ? 0 : Math.Round ( Math.Abs ( sampleStressS9 ) , 3 );
					double cShearY = stressS3 <= 0 ? Math.Round ( Math.Abs ( stressS3 ) , 3 ) : 0;
					double cShearZ = sampleStressS6 <= 0 ? Math.Round ( Math.Abs ( sampleStressS6 ) , 3 ) : 0;
					double cBendF = sampleStressS10 <= 0 ? Math.Round ( Math.Abs ( sampleStressS10 ) , 3 ) : 0;

					// This slot order fixes what vals[0..20] mean below: three flange stresses,
					// three web stresses, six design values, the six values above, then the three
					// S1 stresses.
					comboVals[k] = new double[] {
						point1StressFlange , point2StressFlange , point3StressFlange , point1StressWeb , point2StressWeb , point3StressWeb ,
						memStressDesForFlange , point2MemStressDesForFlange , memStressDesForFlange2 , memStressDesForWeb , point2MemStressDesForWeb , memStressDesForWeb2 ,
						cFlexX , cFlexZ , cBendW , cShearY , cShearZ , cBendF ,
						stressS1 , point2StressS1 , point3StressS1
					};
					comboFrag[k] = firstNodeNo;
				} );

				// These maxima start at 0, so an envelope value is never negative: if every
				// service combo gives -2.0 at one index, the Service row shows 0 there.
				double svcSfcFlangeMax = 0;
				double svcSfcWebMax = 0;
				double svcModFlangeMax = 0;
				double svcModWebMax = 0;
				double svcModFlangeMax2 = 0;
				double svcModWebMax2 = 0;
				double svcFlexXMax = 0;
				double svcFlexZMax = 0;
				double svcBendWMax = 0;
				double svcBendFMax = 0;
				double svcShearYMax = 0;
				double svcShearZMax = 0;
				double svcCflexXAMax = 0;
				double svcCflexXZMax = 0;
				double svcCbendWMax = 0;
				double svcCbendWZMax = 0;
				double svcCshearYZMax = 0;
				double svcCshearZYMax = 0;
				double svcCbendFZMax = 0;
				double svcCbendFYMax = 0;
				double svcCbendFWMax = 0;

				double ultSfcFlange = 0;
				double ultSfcWeb = 0;
				double ultModFlange = 0;
				double ultModWeb = 0;
				double ultModFlange2 = 0;
				double ultModWeb2 = 0;
				double ultFlexX = 0;
				double ultFlexZ = 0;
				double ultBendW = 0;
				double ultBendF = 0;
				double ultShearY = 0;
				double ultShearZ = 0;
				double ultCflexXA = 0;
				double ultCflexXZ = 0;
				double ultCbendW = 0;
				double ultCbendWZ = 0;
				double ultCshearYZ = 0;
				double ultCshearZY = 0;
				double ultCbendFZ = 0;
				double ultCbendFY = 0;
				double ultCbendFW = 0;

				// The capacity allows one row per combo plus the two envelope rows.
				var rows = new List<Dictionary<string , object>> ( relevantCombos.Length + 2 );
				string firstNodeNofirstSegment = string.Empty;

				// This runs serially, so rows follow the order of relevantCombos and the running
				// maxima need no synchronisation.
				for (int k = 0; k < relevantCombos.Length; k++) {
					var vals = comboVals[k];
					if (vals == null) continue;
					// Each row gets the latest non-null node string seen so far, so a combo with
					// no forces reuses the node of an earlier combo.
					if (comboFrag[k] != null) firstNodeNofirstSegment = comboFrag[k];

					int comboNo = relevantCombos[k];
					bool svc = serviceSet.Contains ( comboNo );
					bool ult = ultimateSet.Contains ( comboNo );

					// A combo in both sets updates both envelopes.
					if (svc) {
						// Indices 0–11 take a plain maximum, matched by index position.
						svcSfcFlangeMax = Math.Max ( svcSfcFlangeMax , vals[0] );
						svcSfcWebMax = Math.Max ( svcSfcWebMax , vals[1] );
						svcModFlangeMax = Math.Max ( svcModFlangeMax , vals[2] );
						svcModWebMax = Math.Max ( svcModWebMax , vals[3] );
						svcModFlangeMax2 = Math.Max ( svcModFlangeMax2 , vals[4] );
						svcModWebMax2 = Math.Max ( svcModWebMax2 , vals[5] );
						svcFlexXMax = Math.Max ( svcFlexXMax , vals[6] );
						svcFlexZMax = Math.Max ( svcFlexZMax , vals[7] );
						svcBendWMax = Math.Max ( svcBendWMax , vals[8] );
						svcBendFMax = Math.Max ( svcBendFMax , vals[9] );
						svcShearYMax = Math.Max ( svcShearYMax , vals[10] );
						svcShearZMax = Math.Max ( svcShearZMax , vals[11] );
						// Indices 12–20 compare magnitudes. For example, S1 values of -4.2 and
						// then 3.1 give 4.2.
						svcCflexXAMax = Math.Max ( Math.Abs ( svcCflexXAMax ) , Math.Abs ( vals[12] ) );
						svcCflexXZMax = Math.Max ( Math.Abs ( svcCflexXZMax ) , Math.Abs ( vals[13] ) );
						svcCbendWMax = Math.Max ( Math.Abs ( svcCbendWMax ) , Math.Abs ( vals[14] ) );
						svcCbendWZMax = Math.Max ( Math.Abs ( svcCbendWZMax ) , Math.Abs ( vals[15] ) );
						svcCshearYZMax = Math.Max ( Math.Abs ( svcCshearYZMax ) , Math.Abs ( vals[16] ) );
						svcCshearZYMax = Math.Max ( Math.Abs ( svcCshearZYMax ) , Math.Abs ( vals[17] ) );
						svcCbendFZMax = Math.Max ( Math.Abs ( svcCbendFZMax ) , Math.Abs ( vals[18] ) );
						svcCbendFYMax = Math.Max ( Math.Abs ( svcCbendFYMax ) , Math.Abs ( vals[19] ) );
						svcCbendFWMax = Math.Max ( Math.Abs ( svcCbendFWMax ) , Math.Abs ( vals[20] ) );
					}
					if (ult) {
						ultSfcFlange = Math.Max ( ultSfcFlange , vals[0] );
						ultSfcWeb = Math.Max ( ultSfcWeb , vals[1] );
						ultModFlange = Math.Max ( ultModFlange , vals[2] );
						ultModWeb = Math.Max ( ultModWeb , vals[3] );
						ultModFlange2 = Math.Max ( ultModFlange2 , vals[4] );
						ultModWeb2 = Math.Max ( ultModWeb2 , vals[5] );
						ultFlexX = Math.Max ( ultFlexX , vals[6] );
						ultFlexZ = Math.Max ( ultFlexZ , vals[7] );
						ultBendW = Math.Max ( ultBendW , vals[8] );
						ultBendF = Math.Max ( ultBendF , vals[9] );
						ultShearY = Math.Max ( ultShearY , vals[10] );
						ultShearZ = Math.Max ( ultShearZ , vals[11] );
						ultCflexXA = Math.Max ( Math.Abs ( ultCflexXA ) , Math.Abs ( vals[12] ) );
						ultCflexXZ = Math.Max ( Math.Abs ( ultCflexXZ ) , Math.Abs ( vals[13] ) );
						ultCbendW = Math.Max ( Math.Abs ( ultCbendW ) , Math.Abs ( vals[14] ) );
						ultCbendWZ = Math.Max ( Math.Abs ( ultCbendWZ ) , Math.Abs ( vals[15] ) );
						ultCshearYZ = Math.Max ( Math.Abs ( ultCshearYZ ) , Math.Abs ( vals[16] ) );
						ultCshearZY = Math.Max ( Math.Abs ( ultCshearZY ) , Math.Abs ( vals[17] ) );
						ultCbendFZ = Math.Max ( Math.Abs ( ultCbendFZ ) , Math.Abs ( vals[18] ) );
						ultCbendFY = Math.Max ( Math.Abs ( ultCbendFY ) , Math.Abs ( vals[19] ) );
						ultCbendFW = Math.Max ( Math.Abs ( ultCbendFW ) , Math.Abs ( vals[20] ) );
					}

					// loadCaseTitles must contain every combo number that produced values.
					rows.Add ( BuildMemberForceParameters ( mark , loadCaseTitles[comboNo] ,
						vals[0] , vals[1] , vals[2] , vals[3] , vals[4] , vals[5] ,
						vals[6] , vals[7] , vals[8] , vals[9] , vals[10] , vals[11] ,
						vals[12] , vals[13] , vals[14] , vals[15] , vals[16] , vals[17] ,
						vals[18] , vals[19] , vals[20] ,
						props , firstNodeNofirstSegment ) );
				}

				// Envelope summary rows.
				rows.Add ( BuildMemberForceParameters ( mark , "Ultimate" ,
					ultSfcFlange , ultSfcWeb , ultModFlange , ultModWeb , ultModFlange2 , ultModWeb2 ,
					ultFlexX , ultFlexZ , ultBendW , ultBendF , ultShearY , ultShearZ ,
					ultCflexXA , ultCflexXZ , ultCbendW , ultCbendWZ , ultCshearYZ , ultCshearZY ,
					ultCbendFZ , ultCbendFY , ultCbendFW ,
					props , firstNodeNofirstSegment ) );
				// The Service row follows the Ultimate row, so these two are the last rows. Both
				// carry the last node string found across all combos.
				rows.Add ( BuildMemberForceParameters ( mark , "Service" ,
					svcSfcFlangeMax , svcSfcWebMax , svcModFlangeMax , svcModWebMax , svcModFlangeMax2 , svcModWebMax2 ,
					svcFlexXMax , svcFlexZMax , svcBendWMax , svcBendFMax , svcShearYMax , svcShearZMax ,
					svcCflexXAMax , svcCflexXZMax , svcCbendWMax , svcCbendWZMax , svcCshearYZMax , svcCshearZYMax ,
					svcCbendFZMax , svcCbendFYMax , svcCbendFWMax ,
					props , firstNodeNofirstSegment ) );
				return rows;
			}
		}

	}
}
