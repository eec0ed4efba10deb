/*
 * Shows str[i] in _t whenever i changes; Next advances i, and the text follows on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class ForTextAnimation : MonoBehaviour {
	public Text _t;
	string text;
	public string[] str;

	int i;
	int _i = -1;

	void Start () {
	}
	
	void Update () {
		if (_i != i){
			_t.text = str[i];
			_i = i;
		}
	}
	public void Next(){
		i++;
	}
}
