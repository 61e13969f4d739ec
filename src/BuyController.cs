/*
 * Runs a shop screen where the player spends a stored score to raise two saved levels, Setting_BC
 * and Setting_BS, each shown as a row of fifteen bar sprites. Start reads the levels and the score
 * from PlayerPrefs, caches scene objects through INTZ, and draws both rows and the score digits.
 * In Update, a tap on a plus button picks the next level, and BUYRequest looks up its price and
 * opens the MSG dialog showing the price digits. A tap on YESBM then checks the score, saves the
 * new level and the reduced score, and redraws. Between those two taps the pending level sits in
 * the static fields nextBC and nextBS, and the price sits in Price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every UI element is reached by GameObject name, so the scene must contain objects named as in
/// INTZ. Otherwise the Find calls return null and the first GetComponent call on such a field
/// throws a NullReferenceException.
/// </summary>
public class BuyController : MonoBehaviour
{
	/// <summary>
	/// Price of the purchase currently offered in MSG. BUYRequest sets it and the YESBM branch of
	/// Update reads it, which links those two taps; a value of zero means nothing is on offer.
	/// </summary>
	private int Price;
	/// <summary>
	/// Sprite for a filled bar, loaded from the Resources path itembar. Resources.Load returns null
	/// if no sprite exists at that path.
	/// </summary>
	private Sprite IB;
	/// <summary>
	/// Sprite for an empty bar, loaded from the Resources path itembar_empty.
	/// </summary>
	private Sprite IBE;
	/// <summary>
	/// BCI1 to BCI15 are the fifteen bar slots of the BC row. ChangeImageBC gives the first
	/// Setting_BC of them IB and the rest IBE.
	/// </summary>
	private GameObject BCI1;
	private GameObject BCI2;
	private GameObject BCI3;
	private GameObject BCI4;
	private GameObject BCI5;
	private GameObject BCI6;
	private GameObject BCI7;
	private GameObject BCI8;
	private GameObject BCI9;
	private GameObject BCI10;
	private GameObject BCI11;
	private GameObject BCI12;
	private GameObject BCI13;
	private GameObject BCI14;
	private GameObject BCI15;

	/// <summary>
	/// BSI1 to BSI15 are the fifteen bar slots of the BS row, drawn by ChangeImageBS under the same
	/// rule.
	/// </summary>
	private GameObject BSI1;
	private GameObject BSI2;
	private GameObject BSI3;
	private GameObject BSI4;
	private GameObject BSI5;
	private GameObject BSI6;
	private GameObject BSI7;
	private GameObject BSI8;
	private GameObject BSI9;
	private GameObject BSI10;
	private GameObject BSI11;
	private GameObject BSI12;
	private GameObject BSI13;
	private GameObject BSI14;
	private GameObject BSI15;

	/// <summary>
	/// Confirmation dialog shown while a price waits for YESBM or NOBM. Update reads its activeSelf
	/// flag to tell whether a purchase is pending.
	/// </summary>
	private GameObject MSG;
	private GameObject YES;
	private GameObject NO;
	/// <summary>
	/// Shown in place of MSG when the stored score is below the price. A tap on it, or Escape,
	/// hides it again.
	/// </summary>
	private GameObject ErrorMSG;

	/// <summary>
	/// NS1 to NS8 show the price digits and NM1 to NM8 show the score digits, with slot 1 holding
	/// the last digit. They are static because INT_TO_SPRITENS and INT_TO_SPRITENM are static, and
	/// INTZ reassigns them each time Start runs.
	/// </summary>
	private static GameObject NS1 = null;
	private static GameObject NM1 = null;
	private static GameObject NS2 = null;
	private static GameObject NM2 = null;
	private static GameObject NS3 = null;
	private static GameObject NM3 = null;
	private static GameObject NS4 = null;
	private static GameObject NM4 = null;
	private static GameObject NS5 = null;
	private static GameObject NM5 = null;
	private static GameObject NS6 = null;
	private static GameObject NM6 = null;
	private static GameObject NS7 = null;
	private static GameObject NM7 = null;
	private static GameObject NS8 = null;
	private static GameObject NM8 = null;
	/// <summary>
	/// Level that the pending purchase would reach. At most one of the two is nonzero, because each
	/// plus branch in Update zeroes the other and the cancel paths zero both. Being static, the
	/// values stay in memory beyond this component's lifetime.
	/// </summary>
	private static int nextBC = 0;
	private static int nextBS = 0;
	/// <summary>
	/// Current levels, loaded from PlayerPrefs and updated after each purchase. Start caps them at
	/// 15.
	/// </summary>
	private int Setting_BC;
	private int Setting_BS;
	/// <summary>
	/// Score read at Start for the first digit display. The YESBM branch reads the stored value
	/// from PlayerPrefs again instead of using this field.
	/// </summary>
	private float Setting_Score;

	/// <summary>
	/// Order matters here: INTZ must run first, because every drawing call below uses the objects
	/// it finds. PlayerPrefs.GetInt and GetFloat return 0 for a missing key, so a new player starts
	/// with empty rows and a zero score.
	/// </summary>
	void Start()
	{
		//ImageSprite
		INTZ();
		//玩家數據
		Setting_BC = PlayerPrefs.GetInt("Setting_BC");
		Setting_BS = PlayerPrefs.GetInt("Setting_BS");
		Setting_Score = PlayerPrefs.GetFloat("Setting_Score");
		// The score is truncated to an int for display, so 1234.9 shows as 00001234.
		INT_TO_SPRITENM((int)Setting_Score);
		if (Setting_BC >= 15)
		{
			Setting_BC = 15;
		}
		if (Setting_BS >= 15)
		{
			Setting_BS = 15;
		}
		// Draws both rows from the capped levels. A negative stored level matches no branch in
		// ChangeImageBS or ChangeImageBC, so the bars stay as the scene set them.
		ChangeImageBS(Setting_BS);
		ChangeImageBC(Setting_BC);
	}

	/// <summary>
	/// Caches sprites and scene objects by name. GameObject.Find returns only active objects, so
	/// this must run while MSG and ErrorMSG are still active in the scene.
	/// </summary>
	void INTZ()
	{
		// These two sprites must be loaded before Start draws the rows, because ChangeImageBS and
		// ChangeImageBC assign them.
		IB = Resources.Load<Sprite>("itembar");
		IBE = Resources.Load<Sprite>("itembar_empty");
		// Each Find matches an exact object name. A missing or inactive object leaves its field
		// null, and the first GetComponent call on it in ChangeImageBS then throws.
		BSI1 = GameObject.Find("BSI1");
		BSI2 = GameObject.Find("BSI2");
		BSI3 = GameObject.Find("BSI3");
		BSI4 = GameObject.Find("BSI4");
		BSI5 = GameObject.Find("BSI5");
		BSI6 = GameObject.Find("BSI6");
		BSI7 = GameObject.Find("BSI7");
		BSI8 = GameObject.Find("BSI8");
		BSI9 = GameObject.Find("BSI9");
		BSI10 = GameObject.Find("BSI10");
		BSI11 = GameObject.Find("BSI11");
		BSI12 = GameObject.Find("BSI12");
		BSI13 = GameObject.Find("BSI13");
		BSI14 = GameObject.Find("BSI14");
		BSI15 = GameObject.Find("BSI15");

		BCI1 = GameObject.Find("BCI1");
		BCI2 = GameObject.Find("BCI2");
		BCI3 = GameObject.Find("BCI3");
		BCI4 = GameObject.Find("BCI4");
		BCI5 = GameObject.Find("BCI5");
		BCI6 = GameObject.Find("BCI6");
		BCI7 = GameObject.Find("BCI7");
		BCI8 = GameObject.Find("BCI8");
		BCI9 = GameObject.Find("BCI9");
		BCI10 = GameObject.Find("BCI10");
		BCI11 = GameObject.Find("BCI11");
		BCI12 = GameObject.Find("BCI12");
		BCI13 = GameObject.Find("BCI13");
		BCI14 = GameObject.Find("BCI14");
		BCI15 = GameObject.Find("BCI15");

		// The digit rows are static fields; these assignments are what the static INT_TO_SPRITENS
		// and INT_TO_SPRITENM draw into.
		NS1 = GameObject.Find("NS1");
		NM1 = GameObject.Find("NM1");
		NS2 = GameObject.Find("NS2");
		NM2 = GameObject.Find("NM2");
		NS3 = GameObject.Find("NS3");
		NM3 = GameObject.Find("NM3");
		NS4 = GameObject.Find("NS4");
		NM4 = GameObject.Find("NM4");
		NS5 = GameObject.Find("NS5");
		NM5 = GameObject.Find("NM5");
		NS6 = GameObject.Find("NS6");
		NM6 = GameObject.Find("NM6");
		NS7 = GameObject.Find("NS7");
		NM7 = GameObject.Find("NM7");
		NS8 = GameObject.Find("NS8");
		NM8 = GameObject.Find("NM8");

		// The dialogs and their buttons are also found by name. YESBM and NOBM are the same names
		// that Update passes to factors.IsButtonClick.
		MSG = GameObject.Find("MSG");
		YES = GameObject.Find("YESBM");
		NO = GameObject.Find("NOBM");
		ErrorMSG = GameObject.Find("ErrorMSG");
		// The dialogs are hidden only after they have been found. Once inactive, a later
		// GameObject.Find could not reach them, so Update reopens them through these cached
		// references.
		MSG.SetActive(false);
		ErrorMSG.SetActive(false);
	}

	/// <summary>
	/// Draws the BS row for level a: slots 1 to a get IB and the rest get IBE. Every slot is
	/// rewritten, so no earlier state shows through; for a = 3, BSI1 to BSI3 are filled and BSI4 to
	/// BSI15 are empty. Values outside 0 to 15 match no branch and leave the row unchanged.
	/// </summary>
	void ChangeImageBS(int a)
	{
		// At 0 the whole row is empty, which is the state for a new player with no stored key.
		if (a == 0)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI2.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		// The blocks are separate if statements, but a can equal only one value, so at most one
		// block runs per call.
		if (a == 1)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 2)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 3)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 4)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 5)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 6)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 7)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 8)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 9)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 10)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 11)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IB;
			BSI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 12)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IB;
			BSI12.GetComponent<SpriteRenderer>().sprite = IB;
			BSI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 13)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IB;
			BSI12.GetComponent<SpriteRenderer>().sprite = IB;
			BSI13.GetComponent<SpriteRenderer>().sprite = IB;
			BSI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 14)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IB;
			BSI12.GetComponent<SpriteRenderer>().sprite = IB;
			BSI13.GetComponent<SpriteRenderer>().sprite = IB;
			BSI14.GetComponent<SpriteRenderer>().sprite = IB;
			BSI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		// 15 is the top level, and Update offers no further BS purchase from here.
		if (a == 15)
		{
			BSI1.GetComponent<SpriteRenderer>().sprite = IB;
			BSI2.GetComponent<SpriteRenderer>().sprite = IB;
			BSI3.GetComponent<SpriteRenderer>().sprite = IB;
			BSI4.GetComponent<SpriteRenderer>().sprite = IB;
			BSI5.GetComponent<SpriteRenderer>().sprite = IB;
			BSI6.GetComponent<SpriteRenderer>().sprite = IB;
			BSI7.GetComponent<SpriteRenderer>().sprite = IB;
			BSI8.GetComponent<SpriteRenderer>().sprite = IB;
			BSI9.GetComponent<SpriteRenderer>().sprite = IB;
			BSI10.GetComponent<SpriteRenderer>().sprite = IB;
			BSI11.GetComponent<SpriteRenderer>().sprite = IB;
			BSI12.GetComponent<SpriteRenderer>().sprite = IB;
			BSI13.GetComponent<SpriteRenderer>().sprite = IB;
			BSI14.GetComponent<SpriteRenderer>().sprite = IB;
			BSI15.GetComponent<SpriteRenderer>().sprite = IB;
		}
	}

	/// <summary>
	/// Shows x in the price digit row. Format "D8" pads x with leading zeros to at least eight
	/// characters, and the loop reads them from the end, so NS1 gets the last character. For x =
	/// 450 the string is 00000450: NS1 shows 0, NS2 shows 5, NS3 shows 4, and NS4 to NS8 show 0.
	/// </summary>
	static void INT_TO_SPRITENS(int x)
	{
		char[] ch = x.ToString("D8").ToCharArray();
		// If x has more than eight digits the string is longer. Indices past 7 match no branch, so
		// only the last eight characters are shown.
		for (int i = 0; i < ch.Length; i++)
		{
			if (i == 0)
			{
				// ch.Length - i - 1 turns the loop index into a position counted from the end.
				// Each character is passed to factors.Char_to_Sprite to get its sprite.
				NS1.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 1)
			{
				NS2.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 2)
			{
				NS3.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 3)
			{
				NS4.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 4)
			{
				NS5.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 5)
			{
				NS6.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 6)
			{
				NS7.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 7)
			{
				NS8.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
		}
	}

	/// <summary>
	/// Same digit layout as INT_TO_SPRITENS, but drawn on the NM row. Start and the YESBM branch
	/// pass it the truncated score; for a score of 700.5 the row reads 00000700.
	/// </summary>
	static void INT_TO_SPRITENM(int x)
	{
		char[] ch = x.ToString("D8").ToCharArray();
		for (int i = 0; i < ch.Length; i++)
		{
			if (i == 0)
			{
				NM1.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 1)
			{
				NM2.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 2)
			{
				NM3.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 3)
			{
				NM4.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 4)
			{
				NM5.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 5)
			{
				NM6.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 6)
			{
				NM7.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
			else if (i == 7)
			{
				NM8.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
			}
		}
	}

	/// <summary>
	/// Mirror of ChangeImageBS for BCI1 to BCI15. It uses the same fill rule and likewise leaves
	/// the row unchanged for values outside 0 to 15.
	/// </summary>
	void ChangeImageBC(int a)
	{
		if (a == 0)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI2.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 1)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 2)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 3)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 4)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 5)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 6)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 7)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 8)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 9)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 10)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 11)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IB;
			BCI12.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 12)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IB;
			BCI12.GetComponent<SpriteRenderer>().sprite = IB;
			BCI13.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}
		if (a == 13)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IB;
			BCI12.GetComponent<SpriteRenderer>().sprite = IB;
			BCI13.GetComponent<SpriteRenderer>().sprite = IB;
			BCI14.GetComponent<SpriteRenderer>().sprite = IBE;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		if (a == 14)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IB;
			BCI12.GetComponent<SpriteRenderer>().sprite = IB;
			BCI13.GetComponent<SpriteRenderer>().sprite = IB;
			BCI14.GetComponent<SpriteRenderer>().sprite = IB;
			BCI15.GetComponent<SpriteRenderer>().sprite = IBE;
		}

		// Level 15 fills the whole row, and Update refuses any further BC purchase from here.
		if (a == 15)
		{
			BCI1.GetComponent<SpriteRenderer>().sprite = IB;
			BCI2.GetComponent<SpriteRenderer>().sprite = IB;
			BCI3.GetComponent<SpriteRenderer>().sprite = IB;
			BCI4.GetComponent<SpriteRenderer>().sprite = IB;
			BCI5.GetComponent<SpriteRenderer>().sprite = IB;
			BCI6.GetComponent<SpriteRenderer>().sprite = IB;
			BCI7.GetComponent<SpriteRenderer>().sprite = IB;
			BCI8.GetComponent<SpriteRenderer>().sprite = IB;
			BCI9.GetComponent<SpriteRenderer>().sprite = IB;
			BCI10.GetComponent<SpriteRenderer>().sprite = IB;
			BCI11.GetComponent<SpriteRenderer>().sprite = IB;
			BCI12.GetComponent<SpriteRenderer>().sprite = IB;
			BCI13.GetComponent<SpriteRenderer>().sprite = IB;
			BCI14.GetComponent<SpriteRenderer>().sprite = IB;
			BCI15.GetComponent<SpriteRenderer>().sprite = IB;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Escape acts as back; on Android the back key arrives as Escape. It first closes any open
		// dialog and drops the pending purchase, and only when no dialog is open does it leave for
		// the Score view through factors.GOTOView.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (MSG.activeSelf || ErrorMSG.activeSelf)
			{
				nextBC = 0;
				nextBS = 0;
				MSG.SetActive(false);
				ErrorMSG.SetActive(false);
			}
			else
			{
				factors.GOTOView("Score");
			}
		}
		// Only the first touch is read, and only in its Began phase, so a held finger triggers one
		// action rather than one per frame.
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// The plus and start buttons respond only while both dialogs are closed, so taps
				// behind an open dialog do nothing.
				if (!MSG.activeSelf && !ErrorMSG.activeSelf && factors.IsButtonClick("itemplusBC"))
				{

					// At level 15 there is nothing left to buy; return ends Update for this frame
					// without opening a dialog.
					if (Setting_BC >= 15)
					{
						return;
					}
					// The other pending level is zeroed so that BUYRequest and the YESBM branch
					// pick this row. For Setting_BC = 4, nextBC becomes 5 and the price key is
					// BUYBC5.
					nextBC = Setting_BC + 1;
					nextBS = 0;
					BUYRequest();
				}
				else if (!MSG.activeSelf && !ErrorMSG.activeSelf && factors.IsButtonClick("itemplusBS"))
				{

					if (Setting_BS >= 15)
					{
						return;
					}
					// Same as the BC branch, for the BS row. For Setting_BS = 9, nextBS becomes 10
					// and the price key is BUYBS10.
					nextBS = Setting_BS + 1;
					nextBC = 0;
					BUYRequest();
				}
				else if (!MSG.activeSelf && !ErrorMSG.activeSelf && factors.IsButtonClick("StartbuttonBM"))
				{
					// Leaves for the Score view, the same target Escape uses when no dialog is
					// open.
					factors.GOTOView("Score");
				}
				else if (factors.IsButtonClick("NOBM") && MSG.activeSelf)
				{
					// Cancel closes the dialog and drops the pending level. Price keeps its value
					// until the next BUYRequest resets it.
					MSG.SetActive(false);
					nextBC = 0;
					nextBS = 0;
				}
				else if (ErrorMSG.activeSelf && factors.IsButtonClick("ErrorMSG"))
				{
					// Dismissing the error leaves nextBC and nextBS as they were. The next plus
					// tap overwrites both, and Escape clears them.
					ErrorMSG.SetActive(false);
				}
				else if (factors.IsButtonClick("YESBM") && MSG.activeSelf)
				{
					// If YESBM arrives with no positive price, the dialog simply closes and
					// nothing is saved.
					if(Price <= 0)
					{
						MSG.SetActive(false);
						return;
					}
					// The score is read again from PlayerPrefs, so the check uses the saved value,
					// including any reductions from earlier purchases in this scene.
					float x = PlayerPrefs.GetFloat("Setting_Score");
					// When the score is too low, MSG is swapped for ErrorMSG and nothing is saved.
					// With 300 stored and a Price of 450 the error shows. With exactly 450 stored
					// the purchase passes, because only a price strictly above the score fails.
					if (Price > x)
					{
						MSG.SetActive(false);
						ErrorMSG.SetActive(true);
						return;
					}

					// nextBS is tested first, but only one of nextBS and nextBC is ever nonzero
					// here. Level and score are written to PlayerPrefs together, so the next Start
					// sees both.
					if (nextBS != 0)
					{
						// The new level is nextBS, which is Setting_BS + 1, so one purchase adds
						// one bar, for example raising the row from 6 to 7.
						Setting_BS = nextBS;
						PlayerPrefs.SetInt("Setting_BS", Setting_BS);
						ChangeImageBS(Setting_BS);
						// For x = 1200.5 and a Price of 500, the saved score becomes 700.5.
						x = x - Price;
						PlayerPrefs.SetFloat("Setting_Score", x);
					}
					else if (nextBC != 0)
					{
						// Same steps for the BC row: save the level, redraw the row, then deduct
						// the price and save the score.
						Setting_BC = nextBC;
						PlayerPrefs.SetInt("Setting_BC", Setting_BC);
						ChangeImageBC(Setting_BC);
						x = x - Price;
						PlayerPrefs.SetFloat("Setting_Score", x);
					}
					// Redraws the score row from the new value. In the example above it shows
					// 00000700, because the fraction is dropped.
					INT_TO_SPRITENM((int)x);
					MSG.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Looks up the price of the pending level. If one exists, it shows the price in the NS row and
	/// opens MSG. Price is reset first so that a value from an earlier offer cannot carry into this
	/// one.
	/// </summary>
	void BUYRequest()
	{
		Price = 0;
		if (nextBC != 0)
		{
			// The key is built from the level number, so nextBC = 7 looks up factors.BUYBC7
			// through variablevalue.
			Price = variablevalue("BUYBC" + nextBC);
		}
		else if (nextBS != 0)
		{
			Price = variablevalue("BUYBS" + nextBS);
		}
		// A zero price, which variablevalue also returns for an unknown key, opens no dialog, so
		// the tap has no visible effect.
		if (Price == 0)
		{
			return;
		}
		// The price digits are drawn before MSG appears, so the dialog opens showing the current
		// figure.
		INT_TO_SPRITENS(Price);
		MSG.SetActive(true);
	}

	/// <summary>
	/// Maps a key of the form BUYBC or BUYBS followed by 1 to 15 to the matching price field of
	/// factors. Equals compares ordinally and by case, so the key must match exactly; any other
	/// string falls through to 0.
	/// </summary>
	int variablevalue(string variablename)
	{
		if (variablename.Equals("BUYBC1"))
		{
			return factors.BUYBC1;
		}
		else if (variablename.Equals("BUYBC2"))
		{
			return factors.BUYBC2;
		}
		else if (variablename.Equals("BUYBC3"))
		{
			return factors.BUYBC3;
		}
		else if (variablename.Equals("BUYBC4"))
		{
			return factors.BUYBC4;
		}
		else if (variablename.Equals("BUYBC5"))
		{
			return factors.BUYBC5;
		}
		else if (variablename.Equals("BUYBC6"))
		{
			return factors.BUYBC6;
		}
		else if (variablename.Equals("BUYBC7"))
		{
			return factors.BUYBC7;
		}
		else if (variablename.Equals("BUYBC8"))
		{
			return factors.BUYBC8;
		}
		else if (variablename.Equals("BUYBC9"))
		{
			return factors.BUYBC9;
		}
		else if (variablename.Equals("BUYBC10"))
		{
			return factors.BUYBC10;
		}
		else if (variablename.Equals("BUYBC11"))
		{
			return factors.BUYBC11;
		}
		else if (variablename.Equals("BUYBC12"))
		{
			return factors.BUYBC12;
		}
		else if (variablename.Equals("BUYBC13"))
		{
			return factors.BUYBC13;
		}
		else if (variablename.Equals("BUYBC14"))
		{
			return factors.BUYBC14;
		}
		else if (variablename.Equals("BUYBC15"))
		{
			return factors.BUYBC15;
		}
		else if (variablename.Equals("BUYBS1"))
		{
			// The BS keys follow the same pattern as the BC keys above, each returning its own
			// field of factors.
			return factors.BUYBS1;
		}
		else if (variablename.Equals("BUYBS2"))
		{
			return factors.BUYBS2;
		}
		else if (variablename.Equals("BUYBS3"))
		{
			return factors.BUYBS3;
		}
		else if (variablename.Equals("BUYBS4"))
		{
			return factors.BUYBS4;
		}
		else if (variablename.Equals("BUYBS5"))
		{
			return factors.BUYBS5;
		}
		else if (variablename.Equals("BUYBS6"))
		{
			return factors.BUYBS6;
		}
		else if (variablename.Equals("BUYBS7"))
		{
			return factors.BUYBS7;
		}
		else if (variablename.Equals("BUYBS8"))
		{
			return factors.BUYBS8;
		}
		else if (variablename.Equals("BUYBS9"))
		{
			return factors.BUYBS9;
		}
		else if (variablename.Equals("BUYBS10"))
		{
			return factors.BUYBS10;
		}
		else if (variablename.Equals("BUYBS11"))
		{
			return factors.BUYBS11;
		}
		else if (variablename.Equals("BUYBS12"))
		{
			return factors.BUYBS12;
		}
		else if (variablename.Equals("BUYBS13"))
		{
			return factors.BUYBS13;
		}
		else if (variablename.Equals("BUYBS14"))
		{
			return factors.BUYBS14;
		}
		else if (variablename.Equals("BUYBS15"))
		{
			return factors.BUYBS15;
		}

		// Zero also means no such item: BUYRequest opens no dialog for it, and the YESBM branch
		// would not deduct anything.
		return 0;
	}
}
