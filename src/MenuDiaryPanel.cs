using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The diary: several diaries (tabs), each a list of pages. A page is a text index and shows that
/// text. Each diary has a pointer, the page it opens at. Help pages and the walkthrough
/// are diaries too. Shown by moving it in front of the camera, hidden by moving it aside.
/// </summary>
public class MenuDiaryPanel : MonoBehaviour {

	public GUIText pageText;
	// Diary that setWalkthrough fills.
	public int walkthroughDiary;

	public List<List<int>> diaries = new List<List<int>>();
	public List<int> pointers = new List<int>();
	public int currentDiary;
	// Diary holding the help pages, -1 for none.
	public int helpDiary = -1;

	//---------------------------------------

	public void Show () {
		Show (currentDiary);
	}

	public void Show (int diary) {
		currentDiary = diary;
		gameObject.transform.position = new Vector3(0, 0, Data.MGS.ActiveCamera.transform.position.z + 200);
		ShowPage ();
	}

	public void Hide () {
		gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x + 20000, gameObject.transform.position.y, 300);
	}

	//---------------------------------------

	/// <summary>
	/// Adds page entry at the end of the diary. With jumpTo the diary opens at it next time.
	/// An entry is in a diary only once.
	/// </summary>
	public void Add (int entry, int diary, bool jumpTo = false) {
		List<int> pages = GetDiary (diary);
		if (!pages.Contains (entry)) pages.Add (entry);
		if (jumpTo) pointers [diary] = pages.IndexOf (entry);
	}

	/// <summary>
	/// Puts page entry at position page of the diary; past the end it is appended. The pointer
	/// keeps its page.
	/// </summary>
	public void Insert (int page, int entry, int diary, bool jumpTo) {
		List<int> pages = GetDiary (diary);
		if (!pages.Contains (entry)) {
			pages.Insert (Mathf.Min (page, pages.Count), entry);
			if (page <= pointers [diary] && pages.Count > 1) pointers [diary]++;
		}
		if (jumpTo) pointers [diary] = pages.IndexOf (entry);
	}

	/// <summary>
	/// Diary diary becomes the help pages, starting over with page entry.
	/// </summary>
	public void InitHelpPages (int entry, int diary) {
		CleanDiary (diary);
		helpDiary = diary;
		Add (entry, diary);
	}

	public void NoHelp () {
		if (helpDiary > -1) CleanDiary (helpDiary);
		helpDiary = -1;
	}

	public void SetWalkthrough (int[] entries) {
		CleanDiary (walkthroughDiary);
		GetDiary (walkthroughDiary).AddRange (entries);
	}

	//---------------------------------------

	// One page back or forward, within the diary.
	public void Scroll (bool back) {
		if (back) Jump (pointers [currentDiary] - 1);
		else Jump (pointers [currentDiary] + 1);
	}

	public void Jump (int page = 0) {
		List<int> pages = GetDiary (currentDiary);
		pointers [currentDiary] = Mathf.Clamp (page, 0, Mathf.Max (pages.Count - 1, 0));
		ShowPage ();
	}

	public void JumpToFirstPage () {
		Jump (0);
	}

	public void JumpToLastPage () {
		Jump (GetDiary (currentDiary).Count - 1);
	}

	//---------------------------------------

	public void CleanDiary () {
		diaries.Clear ();
		pointers.Clear ();
		currentDiary = 0;
		helpDiary = -1;
	}

	public void CleanDiary (int diary) {
		GetDiary (diary).Clear ();
		pointers [diary] = 0;
	}

	public void CleanPointer (int diary) {
		GetDiary (diary);
		pointers [diary] = 0;
	}

	//---------------------------------------

	/// <summary>
	/// State for save field 6: "currentDiary,helpDiary" and then per diary ";pointer:entry,entry".
	/// Example: "1,-1;0:12,13;2:40,41,42". Load reads it back.
	/// </summary>
	public string Save () {
		string s = currentDiary + "," + helpDiary;
		for (int i = 0; i < diaries.Count; i++) {
			s += ";" + pointers [i] + ":" + string.Join (",", diaries [i]);
		}
		return s;
	}

	public void Load (string s) {
		CleanDiary ();
		string[] parts = s.Split (";" [0]);
		string[] head = parts [0].Split ("," [0]);
		currentDiary = int.Parse (head [0]);
		helpDiary = int.Parse (head [1]);

		for (int i = 1; i < parts.Length; i++) {
			string[] diary = parts [i].Split (":" [0]);
			List<int> pages = GetDiary (i - 1);
			pointers [i - 1] = int.Parse (diary [0]);
			if (diary [1] != "") {
				foreach (string entry in diary [1].Split ("," [0])) {
					pages.Add (int.Parse (entry));
				}
			}
		}
	}

	//---------------------------------------

	// Diaries are created up to the index asked for.
	List<int> GetDiary (int diary) {
		while (diaries.Count <= diary) {
			diaries.Add (new List<int>());
			pointers.Add (0);
		}
		return diaries [diary];
	}

	// The page at the pointer shows the text of its row; an empty diary shows nothing.
	void ShowPage () {
		List<int> pages = GetDiary (currentDiary);
		if (pages.Count > 0) pageText.text = Data.aText [pages [pointers [currentDiary]]];
		else pageText.text = "";
	}
}
