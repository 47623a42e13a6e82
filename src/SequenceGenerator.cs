/*
 * Builds both primers for a new round and shows them on both preset panels. The reverse primer is
 * a random run of Constants.SEQUENCE_LENGTH letters from Constants.REVERSE_POOL, and the forward
 * primer is its complement, base by base.
 */
using UnityEngine;

public class SequenceGenerator : MonoBehaviour
{
	public static string reversePrimer = string.Empty;
	public static string forwardPrimer = string.Empty;
	public PresetSequencePanel fwdPresetSequencePanel;
	public PresetSequencePanel revPresetSequencePanel;

    void Start()
    {
		// Both strings are built with +=, so they must be emptied first, or a repeat visit would
		// append to the old primers.
		forwardPrimer = string.Empty;
		reversePrimer = string.Empty;

	    GenerateReversePrimer(Constants.REVERSE_POOL);
	    GenerateForwardPrimer(reversePrimer);

		fwdPresetSequencePanel.SetText();
		revPresetSequencePanel.SetText();
    }

	void GenerateReversePrimer(string pool)
	{
		// The start is chosen so that begin plus the sequence length stays within the pool; Range's
		// upper bound is exclusive.
		int begin = Random.Range(0, pool.Length - Constants.SEQUENCE_LENGTH);

		for (int i = begin; i < begin + Constants.SEQUENCE_LENGTH; i++)
		{
			reversePrimer += pool[i].ToString();
		}
	}

	void GenerateForwardPrimer(string revPrimer) 
	{
		for (int i = 0; i < revPrimer.Length; i++)
		{
			// Pairs each base with its complement in the same position; for example, TTGCA gives
			// AACGT.
			switch(revPrimer[i])
			{
			case 'T':
				forwardPrimer += "A";
				break;
			case 'C':
				forwardPrimer += "G";
				break;
			case 'G':
				forwardPrimer += "C";
				break;
			case 'A':
				forwardPrimer += "T";
				break;
			default:
				print("Error");
				break;
			}
		}
	}
}
