/*
 * Runs the start-up intro: a logo phase, then, on first launch only, five timed narration steps
 * (s1 to s5) with a timed transition state (waitChange) between them. Start picks the language and
 * the matching title graphic, fills the narration labels and records first launch in PlayerPrefs.
 * Update keeps the logo phase running until LogoEnd is called. LogoEnd either starts s1 or ends
 * the intro at once. In each narration state the step's timer runs; when it expires, IntroChange
 * fades the narration out and plays the _introChnage tween. waitChange swaps scene objects near
 * the tween's midpoint and shows the next narration when the tween's duration has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class IntroMN : MonoBehaviour 
{
	public List<GameObject> _introAnim = new List<GameObject>();
	public List<GameObject> _logdingPanel = new List<GameObject>();
	public List<GameObject> _mentObj = new List<GameObject>();
	public List<GameObject> _titleType = new List<GameObject>();
	public List<float> _introTimerLimit = new List<float>();
	public List<UILabel> _ment= new List<UILabel>();

	public bool _day7Chk = false;

	public GameObject _logoAnim;

	public int currentIntro;

	public GameObject _skipBtn;
	public GameObject _allSkipBtn;

	public float _logoTimer;
	public float _logoTimerLimit;
	public float _introTimer;
	public float _introChnageTimer;



	public TweenAlpha _introChnage;
	public TweenPosition _god;
	public TweenScale _cloud;
	public TweenAlpha _cloudAlpha;
	public GameObject _introBlock;

	/// <summary>
	/// s1 to s5 are timed narration steps shown one after another; waitChange is the transition
	/// between two steps, timed by _introChnage.duration.
	/// </summary>
	public enum IntroState
	{
		logo,
		s1,
		s2,
		s3,
		s4,
		s5,
		waitChange,
	}
	public AudioSource _introBgm;

	public IntroState _introState = IntroState.logo;
	
	void Start()
	{
		SetLanguage();
		_logdingPanel[0].SetActive(true);
		_logdingPanel[1].SetActive(false);

		_logoAnim.SetActive(true);

		_introState = IntroState.logo;

		_ment[0].text = Localization.Get ("INTRO_MENT_0");
		_ment[1].text = Localization.Get ("INTRO_MENT_1");
		_ment[2].text = Localization.Get ("INTRO_MENT_3");
		_ment[3].text = Localization.Get ("INTRO_MENT_2");
		_ment[4].text = Localization.Get ("INTRO_MENT_4");

		// A missing "First" key means first launch; it is written straight away, so the narration
		// sequence in LogoEnd plays only on that first run.
		if (PlayerPrefs.HasKey ("First")) {
			firstChk = false;
		} 
		else 
		{
			PlayerPrefs.SetString ("First", "True");
			firstChk = true;
		}
		// Runs after SetLanguage, so the first launch uses the system language directly, and later
		// launches read this stored value instead.
		if (!PlayerPrefs.HasKey ("LanguageChange")) {
			PlayerPrefs.SetString ("LanguageChange", Application.systemLanguage.ToString ());
		}
	}
	void Update()
	{
		switch(_introState)
		{
		// This state never changes _introState; the logo timer just wraps at its limit, and
		// leaving the logo phase depends on LogoEnd.
		case IntroState.logo:
			
			_logoTimer+= Time.deltaTime;
			if(_logoTimer > _logoTimerLimit)
			{
				_logoTimer = 0f;
			}
			break;
		case IntroState.s1:
			
			_introTimer+= Time.deltaTime;
			if(_introTimer > _introTimerLimit[0])
			{
				IntroChange();
				_introTimer = 0f;
			}
			break;
		case IntroState.s2:
			
			_introTimer+= Time.deltaTime;
			if(_introTimer > _introTimerLimit[1])
			{
				IntroChange();
				_introTimer = 0f;
			}
			break;
		// Unlike s1, s2 and s4, this enters waitChange without IntroChange, so the narration is
		// not faded out and _introChnage is not restarted here; only the timers are reset.
		case IntroState.s3:
			
			_introTimer+= Time.deltaTime;
			if(_introTimer > _introTimerLimit[2])
			{
				_introChnageTimer = 0f;
				_introState = IntroState.waitChange;
				_introTimer = 0f;
			}
			break;
		case IntroState.s4:
			
			_introTimer+= Time.deltaTime;
			
			// s4 and s5 both reuse the third limit, so only entries 0 to 2 of _introTimerLimit are
			// read.
			if(_introTimer > _introTimerLimit[2])
			{
				IntroChange();
				_introTimer = 0f;
			}
			break;
		case IntroState.s5:
			
			_introTimer+= Time.deltaTime;
			
			if(_introTimer > _introTimerLimit[2])
			{
				EndIntro();
				_introTimer = 0f;
			}
			break;
		case IntroState.waitChange:
			_introChnageTimer+= Time.deltaTime;

			
			// The swap runs on every frame that falls between 40% and 50% of the transition; the
			// SetActive calls give the same result when repeated. For example, with a 1 s
			// duration, that is frames between 0.4 s and 0.5 s.
			if(_introChnageTimer > _introChnage.duration * 0.4f && _introChnageTimer < _introChnage.duration * 0.5f)
			{
				switch(currentIntro)
				{
				case 0:
					_introAnim[0].SetActive(false);
					_introAnim[1].SetActive(true);
					break;
				case 1:
					_introAnim[1].SetActive(false);
					_introAnim[2].SetActive(true);
					break;
				// Step 2 adds scene 3 on top of scene 2 rather than replacing it; step 3 then
				// hides both.
				case 2:
					
					_introAnim[3].SetActive(true);
					break;
				case 3:
					_introAnim[2].SetActive(false);
					_introAnim[3].SetActive(false);
					_introAnim[4].SetActive(true);
					break;
				case 4:
					
					break;
				}
			}
			
			// Once the full transition has elapsed, the next narration object replaces the current
			// one and fades in, and the matching timed state begins.
			if(_introChnageTimer > _introChnage.duration)
			{
				
				switch(currentIntro)
				{
				case 0:
					currentIntro = 1;
					_mentObj[0].SetActive(false);
					_mentObj[1].SetActive(true);

					MentTween(1,true);
					_introState = IntroState.s2;
					break;
				case 1:
					currentIntro = 2;
					_mentObj[1].SetActive(false);
					_mentObj[2].SetActive(true);

					MentTween(2,true);
					_introState = IntroState.s3;
					break;
				case 2:
				
					_mentObj[2].SetActive(false);
					_mentObj[3].SetActive(true);


					MentTween(3,true);
					currentIntro = 3;
					_introState = IntroState.s4;

					// Entering s4 also starts the movement tweens on scene 2, the _god object and
					// the cloud.
					_introAnim[2].GetComponent<TweenScale>().enabled = true;
					_introAnim[2].GetComponent<TweenPosition>().enabled = true;

					_god.enabled = true;
					_cloud.gameObject.SetActive(true);

					_cloud.enabled = true;
					_cloudAlpha.enabled = true;
					break;
				case 3:
					currentIntro = 4;
					_mentObj[3].SetActive(false);
					_mentObj[4].SetActive(true);

					MentTween(4,true);
					_introState = IntroState.s5;
					break;
				case 4:
					EndIntro();
					break;
				}
				_introChnageTimer = 0f;
			}
			break;
		}
	}

	public bool firstChk;

	/// <summary>
	/// Title index mapping: Korean 0, English and any unlisted language 1, Japanese 2, both Chinese
	/// variants 3. The raw language name is assigned to Localization.language even when the default
	/// index was used. _day7Chk overrides everything with ChineseTraditional.
	/// </summary>
	public void SetLanguage()
	{
		string _language = string.Empty;
		if (!_day7Chk) {
			if (!PlayerPrefs.HasKey ("LanguageChange")) {
				_language = Application.systemLanguage.ToString();
        		switch(_language)
        		{
        		case"Korean":
        			ListOrder(0);
        			break;
        		case "ChineseTraditional":
        			ListOrder(3);
        			break;
        		case "English":
        			ListOrder(1);
        			break;
        		case "Japanese":
        			ListOrder(2);
        			break;
				case "ChineseSimplified":
					ListOrder (3);
					break;	
        		default:
        			ListOrder(1);
        			break;
        		}
			} else {
				_language = PlayerPrefs.GetString("LanguageChange");
				switch(_language)
				{
				case"Korean":
					ListOrder(0);
					break;
				case "ChineseTraditional":
					ListOrder(3);
					break;
				case "English":
					ListOrder(1);
					break;
				case "Japanese":
					ListOrder(2);
					break;
				case "ChineseSimplified":
					ListOrder (3);
					break;	
				default:
					ListOrder(1);
					break;
				}
			}
			
			Localization.language = _language;
		} else {
			ListOrder (3);
			Localization.language = "ChineseTraditional";
		}
	}

	/// <summary>
	/// Activates only the entry whose index equals order. An order outside the list's range leaves
	/// every entry inactive.
	/// </summary>
	void ListOrder(int order)
	{
		for(int i=0; i < _titleType.Count;i++)
		{
			if(order == i)
			{
				_titleType[i].SetActive(true);
			}
			else
			{
				_titleType[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// direction true fades the narration from 0 to 1 and false fades it from 1 to 0.
	/// ResetToBeginning comes first so the tween restarts from its new from value.
	/// </summary>
	public void MentTween(int order, bool direction)
	{
		TweenAlpha _tweenAlpha = _mentObj[order].GetComponent<TweenAlpha>();
		_tweenAlpha.from = direction ? 0 : 1;
		_tweenAlpha.to = direction ? 1 :0;
		_tweenAlpha.ResetToBeginning();

		_tweenAlpha.PlayForward();
		
		_tweenAlpha.enabled = true;
	}
	public void MentShow()
	{
		_mentObj[2].SetActive(false);
		_mentObj[3].SetActive(true);

	}

	public void LoadGame()
	{
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Only hides both skip buttons and shows _introBlock; loading the next scene is left to
	/// LoadGame.
	/// </summary>
	public void EndIntro()
	{
		_skipBtn.SetActive(false);
		_allSkipBtn.SetActive(false);
		_introBlock.SetActive(true);
	}

	/// <summary>
	/// Resetting _introChnageTimer together with the tween keeps Update's 40%/50%/100% checks
	/// measured from the start of this transition.
	/// </summary>
	public void IntroChange()
	{
		MentTween(currentIntro,false);
		_introChnageTimer = 0f;
		_introState = IntroState.waitChange;
		_introChnage.ResetToBeginning();
		_introChnage.PlayForward();
		_introChnage.enabled = true;
	}

	/// <summary>
	/// On first launch, starts narration step 0 and switches to the second loading panel. On later
	/// launches, the intro ends right after the logo. The background music plays only on first
	/// launch.
	/// </summary>
	public void LogoEnd()
	{
		if (firstChk) {
			currentIntro = 0;
			_logoAnim.SetActive (false);
			_mentObj [0].SetActive (true);

			MentTween (0, true);
			_introAnim [0].SetActive (true);
			_logdingPanel [0].SetActive (false);
			_logdingPanel [1].SetActive (true);
			_introState = IntroState.s1;
		}
		else 
		{
			EndIntro();
		}

		_introBgm.enabled = firstChk;
	}
	public void NextIntro()
	{
		_introTimer = 0f;
		// Clears the current narration's fade delay, so the fade-out started by IntroChange begins
		// immediately.
		_mentObj[currentIntro].GetComponent<TweenAlpha>().delay = 0f;

		IntroChange();

	}
}
