/*
 * Fills a panel's letter boxes with one primer and colours each base. The panel's GameObject name
 * picks the primer, and any name other than the Forward one shows the reverse primer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresetSequencePanel : MonoBehaviour
{
	private string primer;

	public void SetText()
	{
		if (gameObject.name == "Fwd Preset Sequence Panel")
		{
			primer = SequenceGenerator.forwardPrimer;
		} else {
			primer = SequenceGenerator.reversePrimer;
		}

		int i = 0;
		// Children are filled in order, skipping FiveThree and Cursor; each remaining child takes
		// the next primer letter and needs a Text component.
		foreach (Transform eachChild in transform) 
		{
			if (eachChild.name != "FiveThree" && eachChild.name != "Cursor")
			{
				eachChild.GetComponent<Text>().text = primer[i].ToString();

				switch (primer[i])
				{
				case 'A':
					eachChild.GetComponent<Text>().color = Constants.LETTER_A_COLOR;
					break;
				case 'T':
					eachChild.GetComponent<Text>().color = Constants.LETTER_T_COLOR;
					break;
				case 'C':
					eachChild.GetComponent<Text>().color = Constants.LETTER_C_COLOR;
					break;
				case 'G':
					eachChild.GetComponent<Text>().color = Constants.LETTER_G_COLOR;
					break;
				default:
					print("Error");
					break;
				}

				i++;
			}
		}
	}
}
