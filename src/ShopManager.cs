/*
 * Runs the skin shop screen, keeping ownership, the chosen skin and the Neonytes balance in
 * PlayerPrefs. Start tints each skin slot as locked, owned or selected, and Update redraws the
 * balance and sets the preview sprites and animations from the "SKIN" key every frame. A button
 * for an owned skin selects it at once; for an unowned skin it goes through prompt, which either
 * opens a buy dialog and stores the pending purchase in the fields or shows a not-enough dialog.
 * Buy, notBuy and notEnoughOK close those dialogs through the shopOut coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

	public sceneFader FADE ;

	public Text Neonytes;
	public GameObject NeonytesIcon;

	/// <summary>
	/// Both arrays are indexed by skin ID 0 to 5, the same number used in the "skin N" ownership
	/// keys, where 1 means owned and 0 means locked.
	/// </summary>
	public Image[] Shaders ;
	public GameObject[] Prices;

	public Scrollbar sb;
	public int plusNeonts ;

	//prompt
	public GameObject darkBack;
	public GameObject buyPrompt;
	public GameObject notEnoughPrompt ;
	public Text BuyText ; 
	public Animator shopPrompt ;
	public Animator shopPromptNotEnough ;

	//prompt globals
	public int IDGlobe ;
	/// <summary>
	/// These, with IDGlobe, are written only by prompt when the balance is enough and read by Buy,
	/// so Buy has to follow a successful prompt.
	/// </summary>
	public int priceGlobe ;
	public string skinGlobe ;

	public AdManager AM ;

	public Animator neO ;
	public Animator neOshop ;

	public Image Neo ;
	public Image NeoShop ;
	public Sprite Yingyang1;
	public Sprite Yingyang2;

	public Sprite normalNeo;
	public Sprite Krescent;

	public Sprite Akxi1;
	public Sprite Akxi2;

	// Use this for initialization
	void Start () {

		Screen.SetResolution(720,1280,true);

		darkBack.SetActive(false);
		buyPrompt.SetActive(false);
		notEnoughPrompt.SetActive(false);

		sb.value = 0;

		NeonytesIcon.SetActive(false);
		if (PlayerPrefs.HasKey("Neonytes"))
		{
			NeonytesIcon.SetActive(true);
			Neonytes.text = "" + PlayerPrefs.GetInt("Neonytes");
		}

		//shader chack
		int i = 1;

		// The default skin is marked owned on every start, even after reset clears it.
		PlayerPrefs.SetInt ("skin " + 0 , 1 );

		foreach (Image shader in Shaders) {

			// The counter starts at 1 because slot 0 was handled above; when it reaches 6 it is
			// set back to 5, so slot 5 is processed again instead of index 6.
			if (i == 6) {
				i = 5 ;
			}

			if (PlayerPrefs.HasKey ("skin " + i)) {
				if (PlayerPrefs.GetInt ("skin " + i) == 0) {
					Shaders [i].color = new Color32 (0, 0, 0, 200);
					Prices [i].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("skin " + i) == 1) {
					Shaders [i].color = new Color32 (0, 0, 0, 0);
					Prices [i].SetActive (false);
				}
			} else {
				// The first time a slot is seen, it is stored as locked and darkened.
				PlayerPrefs.SetInt ("skin " + i, 0);
				PlayerPrefs.Save ();
				Shaders [i].color = new Color32 (0, 0, 0, 200);
			}
			i++ ;
		}

		// selected skins chaeck
		if (PlayerPrefs.GetString ("SKIN") == "Neo") {
			// The selected skin's slot gets the translucent white highlight that changeColor also
			// uses, which replaces the locked or owned tint set in the loop.
			Shaders [0].color = new Color32 (255, 255, 255, 55);
		}
		if (PlayerPrefs.GetString ("SKIN") == "YingYang") {
			Shaders [1].color = new Color32 (255, 255, 255, 55);
		}
		if (PlayerPrefs.GetString ("SKIN") == "YingYangBW") {
			Shaders [2].color = new Color32 (255, 255, 255, 55);
		}
		if (PlayerPrefs.GetString ("SKIN") == "Krescent") {
			Shaders [3].color = new Color32 (255, 255, 255, 55);
		}
		if (PlayerPrefs.GetString ("SKIN") == "Akxinoth") {
			Shaders [4].color = new Color32 (255, 255, 255, 55);
		}
		if (PlayerPrefs.GetString ("SKIN") == "AkxinothRed") {
			Shaders [5].color = new Color32 (255, 255, 255, 55);
		}
	}

	public void Menu()
	{
		AM.HideBanner ();
		FADE.FadeTo("menu");
	}

	// Update is called once per frame
	void Update () {

		// The back key has the same effect as the Menu button.
		if (Input.GetKeyDown ("escape")) {
			AM.HideBanner ();
			FADE.FadeTo ("menu");
		}
			
		// The balance is read back every frame, so a change made by Buy or reset shows without any
		// extra call.
		if (PlayerPrefs.HasKey("Neonytes"))
		{
			NeonytesIcon.SetActive(true);
			Neonytes.text = "" + PlayerPrefs.GetInt("Neonytes");
		}

		// Both previews are driven by the same key, and Play is called each frame for the
		// animation state matching the chosen skin.
		if (PlayerPrefs.GetString ("SKIN") == "Neo") {
			Neo.sprite = normalNeo ;
			NeoShop.sprite = normalNeo ;
			neO.Play ("NeonAnim");
			neOshop.Play ("NeonAnim");
		}
		if (PlayerPrefs.GetString ("SKIN") == "YingYang") {
			Neo.sprite = Yingyang1 ;
			NeoShop.sprite = Yingyang1 ;
			neO.Play ("NeonRotateYingYang");
			neOshop.Play ("NeonRotateYingYang");
		}
		if (PlayerPrefs.GetString ("SKIN") == "YingYangBW") {
			Neo.sprite = Yingyang2 ;
			NeoShop.sprite = Yingyang2 ;
			neO.Play ("NeonRotateYingYang");
			neOshop.Play ("NeonRotateYingYang");
		}
		if (PlayerPrefs.GetString ("SKIN") == "Krescent") {
			Neo.sprite = Krescent ;
			NeoShop.sprite = Krescent ;
			neO.Play ("KrescentAnim");
			neOshop.Play ("KrescentAnim");
		}
		if (PlayerPrefs.GetString ("SKIN") == "Akxinoth") {
			Neo.sprite = Akxi1 ;
			NeoShop.sprite = Akxi1 ;
			neO.Play ("AkxinothAnim");
			neOshop.Play ("AkxinothAnim");
		}
		if (PlayerPrefs.GetString ("SKIN") == "AkxinothRed") {
			Neo.sprite = Akxi2 ;
			NeoShop.sprite = Akxi2 ;
			neO.Play ("AkxinothAnim");
			neOshop.Play ("AkxinothAnim");
		}
	}

	public void Button0()
	{
		PlayerPrefs.SetString ("SKIN", "Neo");
		PlayerPrefs.Save ();
		changeColor (0);
	}

	public void Button1()
	{
		// Buttons 1 to 5 share this pattern: a locked skin opens the price prompt (200, 300, 500,
		// 800 and 1000 Neonytes for IDs 1 to 5), and an owned one is selected directly.
		if (PlayerPrefs.GetInt ("skin 1") == 0) {
			prompt (200 , "YingYang" , 1  , "YingYang 1");
		} else {
			PlayerPrefs.SetString ("SKIN", "YingYang");
			changeColor (1);
		}
		PlayerPrefs.Save ();			
	}

	public void Button2()
	{
		if (PlayerPrefs.GetInt ("skin 2") == 0) {
			prompt (300 , "YingYangBW" , 2 , "YingYang 2");
		} else {
			PlayerPrefs.SetString ("SKIN", "YingYangBW");
			changeColor (2);
		}
		PlayerPrefs.Save ();
	}

	public void Button3()
	{
		if (PlayerPrefs.GetInt ("skin 3") == 0) {
			prompt (500 , "Krescent" , 3, "Krescent");
		} else {
			PlayerPrefs.SetString ("SKIN", "Krescent");
			changeColor (3);
		}
		PlayerPrefs.Save ();
	}

	public void Button4()
	{
		if (PlayerPrefs.GetInt ("skin 4") == 0) {
			prompt (800 , "Akxinoth" , 4 , "Akxinoth 1");
		} else {
			PlayerPrefs.SetString ("SKIN", "Akxinoth");
			changeColor (4);
		}
		PlayerPrefs.Save ();
	}

	public void Button5()
	{
		if (PlayerPrefs.GetInt ("skin 5") == 0) {
			prompt (1000 , "AkxinothRed" , 5  , "Akxinoth 2");
		} else {
			PlayerPrefs.SetString ("SKIN", "AkxinothRed");
			changeColor (5);
		}
		PlayerPrefs.Save ();
	}
		
	public void changeColor( int ID)
	{
		// Every slot is first tinted from its ownership flag, dark for locked and clear for owned,
		// and then the slot equal to ID is overwritten with the highlight. For example, ID 3
		// lights slot 3 whatever its flag is.
		for( int i = 0; i < 6; i++)
		{
			if (PlayerPrefs.GetInt ("skin " + i) == 0) {
				Shaders [i].color = new Color32 (0, 0, 0, 200);
			} else {
				Shaders [i].color = new Color32 (0, 0, 0, 0);
			}
			if (i == ID)
				Shaders [i].color = new Color32 (255, 255, 255, 55);
		}
	}

	public void reset()
	{
		// This adds 1000 Neonytes and marks all six skins, including the default one, as locked.
		PlayerPrefs.SetInt ("Neonytes", PlayerPrefs.GetInt ("Neonytes") + 1000 );
		PlayerPrefs.Save () ;

		PlayerPrefs.SetInt ("skin " + 0, 0);
		PlayerPrefs.SetInt ("skin " + 1, 0);
		PlayerPrefs.SetInt ("skin " + 2, 0);
		PlayerPrefs.SetInt ("skin " + 3, 0);
		PlayerPrefs.SetInt ("skin " + 4, 0);
		PlayerPrefs.SetInt ("skin " + 5, 0);
		PlayerPrefs.Save ();
	}

	public void prompt( int price , string skin , int ID , string SkinShowedName)
	{
		// When the balance is too low, only the not-enough dialog opens and the pending purchase
		// fields keep their old values.
		if (PlayerPrefs.GetInt ("Neonytes") >= price) {
			buyPrompt.SetActive (true);
			darkBack.SetActive (true);
			shopPrompt.Play ("ShopPrompt");

			IDGlobe = ID ;
			priceGlobe = price ;
			skinGlobe = skin ;

			BuyText.text = "Buy " + SkinShowedName + " for " + price + " Neonytes ?";

		} else {
			darkBack.SetActive (true);
			notEnoughPrompt.SetActive (true);
			shopPromptNotEnough.Play ("ShopPrompt");
		}
	}

	public void Buy()
	{
		shopPrompt.Play("ShopPromptOut");
		StartCoroutine (shopOut ());

		// For example, a balance of 1200 that buys Krescent (ID 3, price 500) becomes 700, and
		// skin 3 becomes owned and selected.
		PlayerPrefs.SetInt ("Neonytes", PlayerPrefs.GetInt ("Neonytes") - priceGlobe );
		PlayerPrefs.SetInt ("skin " + IDGlobe, 1);
		Shaders [IDGlobe].color = new Color32 (0, 0, 0, 0);

		PlayerPrefs.SetString ("SKIN", skinGlobe );
		PlayerPrefs.Save();

		Prices [IDGlobe].SetActive (false);

		changeColor(IDGlobe);
	}

	public void notEnoughOK()
	{
		shopPromptNotEnough.Play("ShopPromptOut");
		StartCoroutine (shopOut ());
	}

	public void notBuy ()
	{
		shopPrompt.Play("ShopPromptOut");
		StartCoroutine (shopOut ());
	}
		
	// this is so u can see the off animation , we give some time for it
	IEnumerator shopOut()
	{
		// The 0.3 second wait lets the "ShopPromptOut" animation play before the dialog objects
		// are turned off. Both dialogs and the dark background are hidden, whichever one was open.
		yield return new WaitForSeconds (0.3f);
		darkBack.SetActive (false);
		notEnoughPrompt.SetActive (false);
		buyPrompt.SetActive (false);
	}
}
