using UnityEngine;

/// <summary>
/// A library of extra screenplay commands. The interpreter hands it every order that it does not
/// know itself; a library that takes the order returns true.
/// </summary>
public class SIFunctions : MonoBehaviour
{

	//Beim Überschreiben von Methoden beachte die richtige Übergabe der Parameter
	public virtual bool SetOrder(string para)
	{
		return false;
	}

}
