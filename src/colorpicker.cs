using UnityEngine;

/// <summary>
/// Holds a reference to the picker object for other scripts.
/// </summary>
[System.Serializable] public class colorpicker : MonoBehaviour
{
	public  GameObject pickerObject;
}
