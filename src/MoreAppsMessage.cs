/*
 * Shows a cross-promotion message fetched from a server, at most once per message id. After the
 * delay from MoreAppsData, Update starts LoadData, which downloads a platform-specific text file
 * and passes its lines to SetMessage. SetMessage opens either a small indicator panel or the
 * message panel with headline, icon and optional text, and stores the id in PlayerPrefs.
 * Countdowns in Update then reveal the text once the panel has expanded and close the panel after
 * the display time.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using System.Collections.Generic;

public class MoreAppsMessage : MonoBehaviour {
	
	/// <summary>
	/// Id of the last shown message, kept in PlayerPrefs under MA_LastMessage; empty means none.
	/// </summary>
	private string lastMessage;
	
	public Text headline;
	public Text message;
	
	public Image icon;
	
	public float timer;
	
	public float delayTimer;
	
	public bool indicatorPanelOpen;
	
	public ExpandPanel messagePanel;
	public ExpandPanel indicatorPanel;
	
	public MoreAppsInterface mainInterface;
	
	private MoreAppsData moreAppData
	{
		get { return MoreAppsOverall.moreAppData; }
	}
	
	public MoreGamesConnector connector;
	
	public delegate void NeededLanguage(); 
	public event NeededLanguage OnLanguageNeeded;
	
	public Sprite fallbackIcon;
	
	void Awake()
	{
		headline.gameObject.SetActive(false);
		message.gameObject.SetActive(false);
		
		message.text = "";
		
		messagePanel.SwitchToHard("away");
		indicatorPanel.SwitchToHard("away");
		
		lastMessage = PlayerPrefs.GetString("MA_LastMessage","");
		
		// Must run before Start, which reads messageDelayTime from the loaded data.
		MoreAppsOverall.Initialize();
	}
	
	// Use this for initialization
	void Start () {
		delayTimer = MoreAppsOverall.moreAppData.messageDelayTime;
	}
	
	public string GetRandomFileExtension(string file)
	{
		// A random query such as ?p=427 makes repeated URLs differ, so an HTTP cache is less
		// likely to serve an old copy.
		return file + "?p=" + Random.Range(0,1000).ToString();
	}
	
	private IEnumerator LoadData(string url, string dataName)
	{
		if (OnLanguageNeeded != null)
        {
            OnLanguageNeeded();
        }
	
		string fileName = GetRandomFileExtension(url.Trim() + dataName.Trim() + ".txt");
		
		Debug.Log(fileName);

		WWW w = new WWW(fileName);
		yield return w;
		// Each line is one field; the line count picks the layout in SetMessage.
		string[] datas = w.text.Trim().Split('\n');
		w.Dispose();
		
		SetMessage(datas);
	}
	
	public void SetMessage(string[] datas)
	{
		if(datas == null || datas.Length < 2 || datas.Length == 3)
			return;
		
		if(lastMessage != "" && datas[0].Trim() == lastMessage) //don't show a message that has already been shown
		{
			Debug.Log("Message: " + lastMessage + " wurde bereits angezeigt");
			return;
		}
		
		if(datas[1].Trim() == moreAppData.identifier.Trim()) //don't show a message that triggers this app (no confusion!)
		{ 
			Debug.Log("Message " + datas[0] + " bezieht sich auf diese App und wurde daher nicht eingeblendet"); 
			return; 
		}
		
		if(datas.Length == 2) //message triggers a little indicator
		{
			indicatorPanelOpen = true;
			
			lastMessage = datas[0].Trim();
			PlayerPrefs.SetString("MA_LastMessage",lastMessage);
			
			indicatorPanel.gameObject.SetActive(true);
			indicatorPanel.SwitchTo("show");
			
			timer = moreAppData.displayTime;
		}                                    
		else //we have the full thing here
		{
			indicatorPanelOpen = false;
			
			lastMessage = datas[0].Trim();
	
			PlayerPrefs.SetString("MA_LastMessage",lastMessage);
			
			headline.text = GetLocalizedString(datas[2]);
			
			StartCoroutine ( LoadIcon(moreAppData.url, datas[3]) );
			
			if(datas.Length == 5)
			{
				messageDisplayed = true;
				
				message.text = GetLocalizedString(datas[4]);
				
				messagePanel.gameObject.SetActive(true);
				messagePanel.SwitchTo("showLarge");
				
				// Update waits this expand time before showing the text and starting the close
				// timer.
				testDisplayTimer = messagePanel.expandTime;
			}
			else
			{
				messageDisplayed = false;
				
				message.text = "";
				
				messagePanel.gameObject.SetActive(true);
				messagePanel.SwitchTo("show");
				
				testDisplayTimer = messagePanel.expandTime;
			}
			
		}
	}
	
	private float testDisplayTimer;
	private bool messageDisplayed;

	/// <summary>
	/// Builds a sprite from the downloaded PNG with its pivot at the bottom-left, using
	/// fallbackIcon if none results.
	/// </summary>
	private IEnumerator LoadIcon(string url, string dataName)
	{
		Debug.Log(url + dataName.Trim() + ".png");

		WWW w = new WWW(url + dataName.Trim() + ".png");
		
		yield return w;
		
		Texture2D t = w.texture;
						
		Sprite s = Sprite.Create(t, new Rect(0f,0f,t.width,t.height),new Vector2(0f,0f));
		
		if(s)
		{
			icon.sprite = s;
		}
		else
		{
			icon.sprite = fallbackIcon;
		}
	
		icon.color = new Color(1f,1f,1f,1f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Crossing zero starts the single download; a delay of zero or less never starts it.
		if(delayTimer > 0f)
		{
			
			delayTimer -= Time.deltaTime;
			
			if(delayTimer < 0f)
			{
				StartCoroutine( LoadData(moreAppData.url, GetDataName()) );
			}
		}
		
		if(testDisplayTimer > 0f)
		{
			testDisplayTimer -= Time.deltaTime;
			
			if(testDisplayTimer < 0f)
			{
				headline.gameObject.SetActive(true);
				
				if(messageDisplayed)
					message.gameObject.SetActive(true);
				
				timer = moreAppData.displayTime;
			}
		}
		
		if(timer > 0f)
		{
			timer -= Time.deltaTime;
			
			if(timer < 0f)
			{
				Close();
			}
				
		}
	
	}
	
	/// <summary>
	/// Unlisted platforms, the Windows editor among them, get an empty name.
	/// </summary>
	public string GetDataName()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				return "message_ios";
				
			case RuntimePlatform.Android:
				return "message_android";
				
			case RuntimePlatform.OSXEditor:
				return "message_pc";
				
			case RuntimePlatform.OSXPlayer:
				return "message_pc";
				
			case RuntimePlatform.WindowsPlayer:
				return "message_pc";
				
			default:
				return "";
		}
	}
	
	/// <summary>
	/// indicatorPanelOpen tells which panel SetMessage opened, so only that one is retracted.
	/// </summary>
	public void Close()
	{
		headline.gameObject.SetActive(false);
		message.gameObject.SetActive(false);
	
		if(indicatorPanelOpen)
			indicatorPanel.SwitchTo("away");
		else
			messagePanel.SwitchTo("away");
	}
	
	/// <summary>
	/// Clears only the stored id; the in-memory lastMessage keeps suppressing until the next Awake.
	/// </summary>
	public void DeleteSavedMessage()
	{
		PlayerPrefs.SetString("MA_LastMessage","");
	}
	
	/// <summary>
	/// Text without '|' is returned as is; otherwise '*'-separated 'lang|text' entries, e.g.
	/// 'def|Hi*de|Hallo', give 'Hallo' for languageIndicator 'de' and 'Hi' for an empty or unknown
	/// one. A repeated language key makes Add throw.
	/// </summary>
	public string GetLocalizedString(string data)
	{
		MoreAppsOverall.UpdateLanguage();
		
		if(!data.Contains("|"))
			return data;
			
		Dictionary<string,string> strings = new Dictionary<string, string>();
		
		strings = new Dictionary<string, string>();
	
		foreach(string line in data.Split('*'))
		{
			string[] linedata = line.Split('|');
			
			strings.Add(linedata[0].Trim(),linedata[1].Trim());
		}
		
		Debug.Log (mainInterface.languageIndicator);
		
		if(mainInterface.languageIndicator == "" || !strings.ContainsKey(mainInterface.languageIndicator))
		{
			return strings["def"];
		}
		else
		{
			return strings[mainInterface.languageIndicator]; 
		}
	}
}
