/*
 * Spawns pairs of obstacles and scrolls them down the screen. Update counts a frame timer down. At
 * zero it clones one random prefab from obsticles into two lanes at y 6.5, adds both clones to
 * movingobs, and resets the timer. Each frame moveObs moves every listed object down by speed.
 * Objects past y -6.26 are destroyed, removed from the list and counted in total_obs_crossed.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObsticlesController : MonoBehaviour {
	int generateIndex;
	int totalcount;
	public List<GameObject> obsticles = new List<GameObject>();
	public int i =1;
	Vector3 startpoint = new Vector3(-0.725f, 6.5f, -0.521f);
	Vector3 endpoint = new Vector3(-0.725f, -6.26f, -0.521f);
	
	Vector3 startpoint1 = new Vector3(1.6f, 6.5f, -0.521f);
	Vector3 endpoint1 = new Vector3(1.6f, -6.26f, -0.521f);
	/// <summary>
	/// Units per frame, not scaled by frame time. It rises by 0.005 on the first six spawns and on
	/// spawns 11 to 14, so 0.007 becomes 0.037 and then 0.057.
	/// </summary>
	float speed = 0.007f;	
	Vector3 movingspeed = new Vector3(0,0,0);
	List<GameObject> movingobs = new List<GameObject>();
	
	public static int total_obs_crossed = 0;
	int timer = 50;
	// Use this for initialization
	void Start () {
		totalcount = 0;
		total_obs_crossed = 0;
	}
	
	void moveObs()
	{
		for (int i=0;i<movingobs.Count; i++) {
			
			movingspeed.y = speed;
			movingobs[i].transform.position -= movingspeed;
			if(movingobs[i].transform.position.y <= endpoint.y)
			{
				if(movingobs[i].transform.position.y <= endpoint1.y)
				{
					Destroy(movingobs[i]);
					
					total_obs_crossed ++;
					movingobs.Remove(movingobs[i]);
					// Removing an item shifts later items down one slot, so the index steps back
					// to avoid skipping the next object.
					i--;
				}
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer--;
		
		if (timer <= 0) {
			if(totalcount <= 5)
			{   
				
				generateIndex = Random.Range(0,2);
				speed += 0.005f;
				
			}
			
			// At counts 10 and 15 to 20 no branch picks a new index, so the previous prefab is
			// used again.
			if(totalcount > 5 && totalcount < 10)
			{   
				generateIndex = Random.Range(0,2);
				
				
            }

			if (totalcount > 10 && totalcount < 15)
            {
				generateIndex = Random.Range(0, 2);
                speed += 0.005f;

            }
			
			if(totalcount > 20)
			{
				generateIndex = Random.Range(0,2);
			}
			
			
			
			i++;
			GameObject obj = Instantiate (obsticles[generateIndex]) as GameObject;
			obj.transform.position = startpoint;
			
			GameObject obj1 = Instantiate (obsticles[generateIndex]) as GameObject;
			obj1.transform.position = startpoint1;
				totalcount++;
				movingobs.Add(obj);
				movingobs.Add(obj1);
			
			// Each pair adds two crossings, so once five pairs have left, spawns slow from every
			// 50 frames to every 60.
			if(total_obs_crossed < 10)
			{
				timer = 50;
			}else
			{
				timer = 60;
			}
			
			
			
		}
		
		
		moveObs();
		
	}
}
