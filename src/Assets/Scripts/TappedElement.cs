using UnityEngine;

public class TappedElement : MonoBehaviour 
{

	
	// Use this for initialization
	protected virtual void Awake () 
	{

	}
	// Use this for initialization
	protected virtual void Start () 
	{
	
	}

	// Update is called once per frame
	protected virtual void Update () 
	{
	
	}

	public virtual void Action()
	{
	}

}
