/*
 * Title screen with a basic page (pageId 0) and a stage select page (pageId 1). Awake creates the
 * persistent sound object if missing; Start picks the language panel, places bottom widgets,
 * restores the saved page and may show the rating request. setPanel shows the current page and
 * unlocks or greys each stage button from the saved cleared string, and button handlers save
 * choices before switching page or loading Main.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {

	public GameObject BasicPanel;
	public GameObject SelectPanel;

	private MySound mySound;
	public int pageId;

	/// <summary>
	/// Name of the child under BasicPanel to show; Awake changes it to JA when MyUtility.isJP() is
	/// true.
	/// </summary>
	public string JA_OR_EN = "EN";


	void Awake () {
		// Sound is persistent and only exist once
		if (GameObject.Find("mySound")==null)
		{
			// Renamed because a clone would otherwise be named mySound(Clone) and
			// GameObject.Find("mySound") would miss it.
			GameObject obj = Instantiate (Resources.Load("mySound"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			obj.name = "mySound";
		}

		if(MyUtility.isJP()){
			JA_OR_EN = "JA";
		}

	}
	// Use this for initialization
	void Start () {

		mySound = GameObject.Find("mySound").GetComponent<MySound>();
		mySound.resumeVolume();// PauseになってたらResume

		GameObject TitlePanel = BasicPanel.transform.Find(JA_OR_EN).gameObject;
		NGUITools.SetActive(TitlePanel,true);

		if(Define.app_type==Define.APP_TYPE.NONE||Define.app_type==Define.APP_TYPE.LITE){
			NGUITools.SetActive(TitlePanel.transform.Find("Bottom/btn_moreApps").gameObject,true);
		}

		if(Define.app_type==Define.APP_TYPE.NONE||Define.app_type==Define.APP_TYPE.LITE){
			// Converts a pixel margin into UI units: e.g. 65 px, ScreenScale 1, manualHeight 1280
			// and Screen.height 1920 give about 43.3, stored as 43.
			float offset=65;
			int manualHeight = GameObject.Find("MyUI").GetComponent<UIRoot>().manualHeight;
			if(MyUtility.IsTablet()){
		    	offset = 110 * MyUtility.ScreenScale() * manualHeight / Screen.height;
	    	}else{
		    	offset = 65 * MyUtility.ScreenScale() * manualHeight / Screen.height;
	    	}
	    	TitlePanel.transform.Find("Bottom").GetComponent<UIWidget>().bottomAnchor.absolute = (int)offset;
	    	SelectPanel.transform.Find("Panel/Center/BASE/Bottom").GetComponent<UIWidget>().bottomAnchor.absolute = (int)offset;
	    }

	    //保存されていたページをセレクトならそこに
		int savedPageId = PlayerPrefs.GetInt(Define.prefKeyTitlePageSelect,0);
		// Only a saved 1 changes pageId; any other saved value keeps the current one.
		if(savedPageId==1){
			pageId=1;
		}

	    setPanel();

		pleaseDialogOnTitle();

	}
	void setPanel()
	{
		if(pageId==0){
	    	BasicPanel.SetActive(true);
	    	SelectPanel.SetActive(false);
	    }else if(pageId==1){
	    	BasicPanel.SetActive(false);
	    	SelectPanel.SetActive(true);

	    }


		//SelectPanel
		string clearStr = PlayerPrefs.GetString(Define.prefKeyClearedStage,"A");

		Transform Container = SelectPanel.transform.Find("Scroll View/Container");

		for(int i=0; i<Container.childCount; ++i)
		{
			Transform child=Container.GetChild(i);

			// A button is unlocked when its name occurs in the saved cleared string, which
			// defaults to A when nothing is saved.
			if(clearStr.IndexOf(child.name) >= 0){
				//show
				child.GetComponent<BoxCollider>().enabled = true;
				// Keeps the first 12 characters of the sprite name and appends _on, so names must
				// be at least 12 characters long.
				if(child.Find("Alphabet")!=null)child.Find("Alphabet").GetComponent<UISprite>().spriteName = child.Find("Alphabet").GetComponent<UISprite>().spriteName.Substring(0,12) +"_on";
				if(child.Find("Line")!=null)child.Find("Line").GetComponent<UISprite>().enabled = true;
				if(child.Find("LineL")!=null){
					// Branch lines of W, X, Y and Z each need one more cleared stage: left, center
					// and right need N, O, P for W; Q, R, S for X; T, U, V for Y; W, X, Y for Z.
					if(child.name=="W"&&clearStr.IndexOf("N")>=0 || child.name=="X"&&clearStr.IndexOf("Q")>=0 || child.name=="Y"&&clearStr.IndexOf("T")>=0 || child.name=="Z"&&clearStr.IndexOf("W")>=0){
						child.Find("LineL").GetComponent<UISprite>().enabled = true;
					}else{
						child.Find("LineL").GetComponent<UISprite>().enabled = false;
					}
				}
				if(child.Find("LineC")!=null){
					if(child.name=="W"&&clearStr.IndexOf("O")>=0 || child.name=="X"&&clearStr.IndexOf("R")>=0 || child.name=="Y"&&clearStr.IndexOf("U")>=0 || child.name=="Z"&&clearStr.IndexOf("X")>=0){
						child.Find("LineC").GetComponent<UISprite>().enabled = true;
					}else{
						child.Find("LineC").GetComponent<UISprite>().enabled = false;
					}
				}
				if(child.Find("LineR")!=null){
					if(child.name=="W"&&clearStr.IndexOf("P")>=0 || child.name=="X"&&clearStr.IndexOf("S")>=0 || child.name=="Y"&&clearStr.IndexOf("V")>=0 || child.name=="Z"&&clearStr.IndexOf("Y")>=0){
						child.Find("LineR").GetComponent<UISprite>().enabled = true;
					}else{
						child.Find("LineR").GetComponent<UISprite>().enabled = false;
					}
				}
			}else{
				//hide
				child.GetComponent<BoxCollider>().enabled = false;
				// Locked buttons get one grey for every state and lose their collider, so clicks
				// do nothing.
				child.GetComponent<UIButton>().defaultColor = new Color(0.87f,0.87f,0.87f);
				child.GetComponent<UIButton>().hover = new Color(0.87f,0.87f,0.87f);
				child.GetComponent<UIButton>().pressed = new Color(0.87f,0.87f,0.87f);
				child.GetComponent<UIButton>().disabledColor = new Color(0.87f,0.87f,0.87f);
				child.GetComponent<UISprite>().color = new Color(0.87f,0.87f,0.87f);
				if(child.Find("Alphabet")!=null)child.Find("Alphabet").GetComponent<UISprite>().spriteName = child.Find("Alphabet").GetComponent<UISprite>().spriteName.Substring(0,12) +"_off";
				if(child.Find("Line")!=null)child.Find("Line").GetComponent<UISprite>().enabled = false;
				if(child.Find("LineR")!=null)child.Find("LineR").GetComponent<UISprite>().enabled = false;
				if(child.Find("LineC")!=null)child.Find("LineC").GetComponent<UISprite>().enabled = false;
				if(child.Find("LineL")!=null)child.Find("LineL").GetComponent<UISprite>().enabled = false;
			}
		}


	}



	/// <summary>
	/// While the never flag is 0, shows the rating request once when the game count equals
	/// Define.dispRatingCount, then again whenever the interval from
	/// MyUtility.getPleaseRateInterval() has passed; each showing first saves the current UTC time.
	/// </summary>
	public static void pleaseDialogOnTitle(){

		if(PlayerPrefs.GetInt(Define.prefKeyPleaseNever,0)==0){

			int howManyGames = PlayerPrefs.GetInt(Define.prefKeyHowManyGames,0);//starts with 0
			if(howManyGames==Define.dispRatingCount){
				PlayerPrefs.SetString(Define.prefKeyLastPleaseDate,System.DateTime.UtcNow.ToString(Define.dateFormat));
				PlayerPrefs.Save();
				MyUtility.KickPlease();

			}else if(howManyGames>Define.dispRatingCount){

				string lastPleaseSt = PlayerPrefs.GetString(Define.prefKeyLastPleaseDate,null);//なかったらnull
				System.DateTime lastPlease;
				// If parsing fails, lastPlease is DateTime.MinValue, so the elapsed time is huge
				// and the request is shown.
				System.DateTime.TryParseExact(lastPleaseSt,Define.dateFormat,null,System.Globalization.DateTimeStyles.None,out lastPlease);

				if(lastPleaseSt==null || (System.DateTime.UtcNow-lastPlease).TotalMinutes>=MyUtility.getPleaseRateInterval()){

					//save
					PlayerPrefs.SetString(Define.prefKeyLastPleaseDate,System.DateTime.UtcNow.ToString(Define.dateFormat));
					PlayerPrefs.Save();

					MyUtility.KickPlease();
				}
			}
		}
	}


	// Update is called once per frame
	void Update () {
	// On Android the back key quits from the basic page, or returns from the select page and saves
	// page 0.
	if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){

			if(pageId==0){
				Application.Quit();
			}else if(pageId==1){
				mySound.playSEBtnCommon();
				pageId=0;
				PlayerPrefs.SetInt(Define.prefKeyTitlePageSelect,0);
				PlayerPrefs.Save();
				setPanel();
			}

		}
	}

	public void actionBtn(string target){
		MyDebug.Log("target:"+target);

		// SendMessage calls a method named from the target, e.g. target C calls playSEVoiceC on
		// the sound object.
		mySound.SendMessage("playSEVoice"+target);

		PlayerPrefs.SetString(Define.prefKeyTargetStage,target);
		PlayerPrefs.Save();

		// The scene loads 0.2 s after the voice starts, with the target stage already saved for
		// it.
		Invoke("startGame",0.2f);
	}

	void startGame()
	{
		Application.LoadLevel("Main");
	}
	public void actionStart(){
		mySound.playSEBtnCommon();

		MyDebug.Log("actionStart");
		pageId=1;//select
		PlayerPrefs.SetInt(Define.prefKeyTitlePageSelect,1);
		PlayerPrefs.Save();
		
		setPanel();
		
	}

	public void actionBack(){
		mySound.playSEBtnCommon();
		MyDebug.Log("actionBack");
		pageId=0;//first
		PlayerPrefs.SetInt(Define.prefKeyTitlePageSelect,0);
		PlayerPrefs.Save();

		setPanel();
		
	}
	public void actionMoreApps(){
		mySound.playSEBtnCommon();
		MyUtility.KickMoreApps();
		
	}
}
