/*
 * Copies inspector values into StaticVariables at Start, deriving upLine and downLine as
 * waterLevel plus and minus quietArea.
 */
using UnityEngine;

public class EditorStaticVariables : MonoBehaviour {


	// Use this for initialization
	void Start () {
		StaticVariables.quietArea = quietArea;
		StaticVariables.ro = ro;
		StaticVariables.waterLevel = waterLevel;
		// With waterLevel 0 and quietArea 0.5, upLine is 0.5 and downLine is -0.5.
		StaticVariables.upLine = waterLevel + quietArea;
		StaticVariables.downLine = waterLevel - quietArea;
		StaticVariables.sizeMapX = sizeMapX;
		StaticVariables.sizeGenerateObjectX = sizeGenerateObjectX;
	}
	
	[SerializeField]float quietArea;
	[SerializeField]float ro;
	[SerializeField]float waterLevel;
	[SerializeField]float coffWindage = 0.1f;
	[SerializeField]float sizeMapX;
	[SerializeField]float sizeGenerateObjectX;
}
