using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Material settings are public fields set in the Inspector.
/// </summary>
public class ChinaMaterialLoader : MonoBehaviour {
  public int[] materialIndex;
  public string[] materialName;


  // Use this for initialization
  void Start () {
	
  }
}
