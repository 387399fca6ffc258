/*
 * Shows an integer as a row of digit objects: each set clears the old children, then clones the
 * matching entry of numbers for each digit, spaced 0.15 units apart left to right.
 */
using UnityEngine;

public class NumberLabel : MonoBehaviour {
	
	public GameObject[] numbers = new GameObject[10];
	
	private int _value;
	
	public int value
	{
		get{
			return _value;
		}
		set{
			_value = value;
			
			for(int i = 0; i < transform.childCount; i++)
				Destroy(transform.GetChild(i).gameObject);
			
			string num = string.Empty + _value;
			
			float xOffset = 0;
			
			foreach(char c in num)
			{
				GameObject go = (GameObject)Instantiate(numbers[int.Parse(string.Empty + c)]);
				go.SetActive(true);
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(xOffset, 0, 0);
				xOffset += 0.15f;
			}
		}
	}
}
