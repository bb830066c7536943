/*
 * Loads a scene, then fetches two asset bundles through Unity's cache. It instantiates a prefab
 * from the second bundle and builds a name-to-clip table from the first, which debug buttons then
 * play. LoadScene reads the clip names into listeNames before starting loadStart, which chains
 * into loadBundle. While a download runs, Update turns its progress into a percent that OnGUI
 * draws as a bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExampleLoadingBundle : MonoBehaviour {
    public GUIText guitext;
    private int width = 1000;
    private int height = 80;
    public AssetBundle assetBundle;
    public AssetBundle assetBundle2;
    public WWW www;
    public bool progress;
    private int dif;
    private AudioClip[] downloadedClips;
    private string actSong = "";
    public List<String> soundTable = new List<String>();
    public Hashtable jukebox = new Hashtable(); public int percent;

    public string[] listeNames;

    public TextAsset myTextFile;

    void Start () {
        downloadedClips = new AudioClip[1];
        // The object must survive the level change started in loadStart, since its coroutines,
        // including loadBundle, stop if it is destroyed.
        DontDestroyOnLoad (transform.gameObject);
    }
	


	void Update () {

		if (progress==true)	{
			percent = (int)(www.progress * 100);
			
		}

	}
		
	void OnGUI(){
		
		// The layout restarts at the top each frame; every row adds height plus 20, so with height
		// 80 the buttons sit at y 0, 100, 200 and so on.
		dif = 0;

		if(GUI.Button(new Rect(0,dif,width,height),"ClearCache")){

			ClearCache();
		}
        dif = dif + height + 20;

        if (GUI.Button(new Rect(0, dif, width, height), "preScene03")){
			LoadScene ("Scene03.prefab", "scene03");
		}
        dif = dif + height + 20;

        if (GUI.Button(new Rect(0, dif, width, height), "Play mechanic/mechanic_hongkong.csv/intronotopics_4btaqbcu")){
			PlayClip ("mechanic/mechanic_hongkong.csv/intronotopics_4btaqbcu");
		}
        dif = dif + height + 20;

        if (GUI.Button(new Rect(0, dif, width, height), "Play fenton/fenton_hongkong.csv/intronotopics_2btwbcbo")){
			PlayClip ("fenton/fenton_hongkong.csv/intronotopics_2btwbcbo");

		}
        dif = dif + height + 20;

        if (GUI.Button(new Rect(0, dif, width, height), "Play fenton/fenton_china_quick.csv/interactplane_0lpjjcpu")) {
			PlayClip ("fenton/fenton_china_quick.csv/interactplane_0lpjjcpu");

		}
        dif = dif + height + 20;

        if (GUI.Button(new Rect(0, dif, width, height), "Play kim/kim_hongkong.csv/intronotopics_13lmdeexc")) {
			PlayClip ("kim/kim_hongkong.csv/intronotopics_13lmdeexc");

		}
        dif = dif + height + 20;

        // Ten pixels per percent, so 100% spans 1000 pixels, the same as width.
        GUI.Button (new Rect (0, dif, percent*10, 40), percent.ToString()+"%");
        dif = dif + height + 20;


	}

	void LoadScene(string prefab, string scene){

        print("prefab = " + prefab);

        //Load the name texts from Resources/Data
        myTextFile = Resources.Load("Data/Kapitel01Sounds", typeof(TextAsset)) as TextAsset;
        string texten = System.Text.Encoding.ASCII.GetString(myTextFile.bytes);
        // One clip name per line, split on the newline character alone.
        listeNames = texten.Split("\n"[0]);

        print("Aus Resources geladen " + texten );


        StartCoroutine(loadStart(prefab, scene));
	}

	public IEnumerator loadStart(string prefab, string scene){


			// Yielding the AsyncOperation resumes only after the new scene has loaded, so the
			// prefab is instantiated after the switch.
			AsyncOperation async = Application.LoadLevelAsync (scene);

			yield return async;

			StartCoroutine (loadBundle (prefab,scene));

	}

	IEnumerator loadBundle (string prefab, string scene){

		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;

        // Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
        string loadUrl = "http://bundles.example/assets/Kapitel01Sounds.unity3d";
        string loadUrl2 = "http://bundles.example/assets/myAssetBundle2.unity3d";

		int version = 1;
		// www is a field so Update can read its progress; each assignment switches which download
		// the bar follows.
		www = WWW.LoadFromCacheOrDownload (loadUrl, version);
		progress = true;
		yield return www;

		if (www.error != null)
			throw new Exception("WWW download had an error: " + www.error);
		assetBundle = www.assetBundle;

		www = WWW.LoadFromCacheOrDownload (loadUrl2, version);
		progress = true;
		yield return www;

		if (www.error != null)
			throw new Exception("WWW download2 had an error: " + www.error);
		assetBundle2 = www.assetBundle;

        // Load the cached Objects
        Instantiate (assetBundle2.LoadAsset (prefab, typeof(GameObject)) as GameObject);

        soundTable = new List<String>();

        for (int i = 0; i < listeNames.Length; i++){
            soundTable.Add(listeNames[i]);
        }

        // Add throws on a repeated key, so a name listed twice in the text file ends this loop
        // with an exception.
        jukebox = new Hashtable();

        for (int i = 0; i < soundTable.Count; i++){
            // Clips come only from the first bundle; a name with no clip gives null and is logged,
            // not added.
            AudioClip newClip = assetBundle.LoadAsset(soundTable[i], typeof(AudioClip)) as AudioClip;
            if (newClip != null){
                jukebox.Add(soundTable[i], newClip);
                print("sound = " + soundTable[i]);
            }else{
                Debug.Log("Ogg vorbis download failed. (Incorrect link?) song = " + soundTable[i]);
            }
        }

        // Unload the AssetBundles compressed contents to conserve memory
        assetBundle.Unload(false);
		assetBundle2.Unload(false);

		progress = false;
	}

	public void ClearCache(){
		Caching.ClearCache ();

	}

	public void PlayClip(string name){


		// A second tap on the playing name stops it and clears actSong, so the next tap plays it
		// again. A name missing from jukebox gives a null clip from the Hashtable indexer.
		if (actSong!=name){

				GetComponent<AudioSource>().clip = (AudioClip) jukebox[name];
				GetComponent<AudioSource>().Play();
			print("Play " + name);
				actSong = name;

		} 
        else{	

				StopClip(); 
				actSong = "";
		}
			
	}

	public void StopClip(){
		GetComponent<AudioSource>().Stop ();
	}
		
}
