using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Collections;


public class SIFunctions_System_ZENRIRIO : SIFunctions {


	private GameManagerData gmData ;
	private WWW w;
	public string locaAddress = @"http://www.content-server.example/adv-data/result/lh/loca_ge.txt";

	//Beim Überschreiben von Methoden beachte die richtige Übergabe der Parameter
	public override bool SetOrder (string para) {

		// The order must look like name(arg); the argument still ends with its closing parenthesis
		// until DownloadLoca strips it.
		string[] aPara = para.Split('(') ;
		
		string function = aPara[0] ;
		
		//**** Allgemein
		if (function == "downloadLoca") { this.StartCoroutine(DownloadLoca(aPara[1])) ; return true ;} 

		
		return false ;
		
		
	}

	public void Awake() {
		gmData = (GameManagerData) Resources.Load("GamePrefs/GMData");
	}

	public IEnumerator DownloadLoca(string para) {
		para = para.Substring(0, para.Length -1) ;
		print ("LÄUFT");
		

		w = new WWW(locaAddress);

		yield return StartCoroutine ("DownloadLocaReal");

	}

	public IEnumerator DownloadLocaReal() {
		yield return w;
		// A failed download leaves the kept file and the texts as they are.
		if (w.error != null) yield break ;

		print ("Download abgeschlossen");
		// Encoding.Unicode is UTF-16, so the downloaded text file must be stored as UTF-16.
		string t = ASCIIEncoding.Unicode.GetString (w.bytes);
		// Kept in the data folder, which a built player can write to; LoadLocaText reads it there.
		string path = Application.persistentDataPath + @"/loca_ge.txt";
		print(path);
		System.IO.File.WriteAllText(path, t);

		// The split is on '\n' only, so CRLF lines keep a trailing '\r'.
		Data.aText = t.Split ("\n".ToCharArray());
		Data.noTextLoading = true ;
		
	}

}
