/*
 * Holds one plate result as four area strings with their confidences. gen() must run after those
 * arrays are filled: it builds licensePlate and the averaged confidence from them, rewriting
 * areaConfidences in place.
 */
using LanbeRio;

namespace LanbeRio
{
    public class JPLPRDetectResult
    {
        public bool success = false;
        public string licensePlate = null;
        public float confidence = 0;
        public PlateRect plateRect = null;
        public string[] areaPlates = new string[4];
        public float[] areaConfidences = new float[4];
        public int processingTime = 0;

        public bool isBadPlate = false;
        public bool isTilted = false;

        public void gen()
        {
            float averageConfidence = 0.0F;
            float lastAreaConfidence = 0.0F;
            float areaConfidence = 0.0F;

            // A last-area confidence strictly between 0.5 and 0.66 loses 0.5, so 0.6 becomes about
            // 0.1. The lowered value is written back into areaConfidences.
            lastAreaConfidence = areaConfidences[3];
            if (lastAreaConfidence < 0.66F && lastAreaConfidence > 0.5F)
            {
                areaConfidences[3] = lastAreaConfidence - 0.5F;
            }

            licensePlate = "";
            confidence = 0;
            for (int i = 0; i < 4; i++)
            {
                // Tilted results lose 0.015 per area before the 0.05 floor below is applied.
                if (isTilted)
                {
                    areaConfidences[i] = areaConfidences[i] - 0.015F;
                }

                // An empty area adds one space, so licensePlate keeps one slot per area.
                if (areaPlates[i] == "")
                {
                    licensePlate += " ";
                }
                else
                {
                    licensePlate += areaPlates[i];
                }

                if (areaConfidences[i] < 0.05F)
                {
                    areaConfidences[i] = 0.05F;
                }

                confidence += areaConfidences[i];
            }

            averageConfidence = confidence * 0.25F;
            confidence = averageConfidence;
            // At an average of 0.8 or more, areas 1 to 3 are rescored and the average is taken
            // again. Below 0.35 becomes 0.05, below 0.65 loses 0.1, and area 0 is kept. Example:
            // 1.0, 1.0, 0.9, 0.5 averages 0.85, then area 3 drops to 0.4, giving 0.825.
            if (averageConfidence >= 0.8F)
            {
                confidence = 0.0F;
                for (int j = 0; j < 4; j++)
                {
                    if (j != 0)
                    {
                        areaConfidence = areaConfidences[j];
                        if (areaConfidence < 0.35F)
                        {
                            areaConfidences[j] = 0.05F;
                        }
                        else if (areaConfidence < 0.65F)
                        {
                            areaConfidences[j] = areaConfidence - 0.1F;
                        }
                    }

                    confidence += areaConfidences[j];
                }

                confidence *= 0.25F;
            }
        }
    }
}
