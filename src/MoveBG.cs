/*
 * After Awake, moves this object down by Speed units each frame unless time is paused. Awake gives
 * every BGs and Fan entry the textures at one shared random index.
 */
using UnityEngine;

public class MoveBG : MonoBehaviour
{
	[Range(0f,1f)]
	public float Speed;
	public Texture[] RandomBGs;
	public Texture[] RandomFans;
	public GameObject[] BGs;
	public GameObject[] Fan;
	
	void Awake()
	{
		// The upper bound is exclusive; Fan must be at least as long as BGs.
		int randomIndex = Random.Range(0,RandomBGs.Length);
		for(int i = 0; i < BGs.Length; i++)
		{
			BGs[i].renderer.material.mainTexture = RandomBGs[randomIndex];
			Fan[i].renderer.material.mainTexture = RandomFans[randomIndex];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Time.timeScale==0)
			return;
	
		transform.Translate(Vector3.down * Speed);	
	}
}
