/*
 * Fills a horizontal band with pooled particles at startup and then keeps feeding new ones in from
 * its left and right edges. Start spreads one burst across the whole width, and Update sends a
 * random batch to the edges each time its timer passes timeDelta. Every particle comes from the
 * shared object pool by the prefab's name and gets zero rotation before it is activated.
 */
using UnityEngine;

public class BackgroundParticleManager : MonoBehaviour
{

	public GameObject particle;
	
	public float yMin;
	public float yMax;
	public float xPos;
	
	public float timeDelta;

	public int minParticle;
	public int maxParticle;

	float timeNow;
	
	void Start ()
	{
		// Integer Random.Range excludes its upper bound, hence the +1; with minParticle 2 and
		// maxParticle 4 the opening burst is 6, 9 or 12 particles.
		int num = Random.Range (minParticle, maxParticle + 1)*3;
		
		for (int i = 0; i < num; i++) {
			GameObject aParticle = SolranorObjectPool.getInstance().getObjectForType(particle.name,false);
			aParticle.transform.position = new Vector3 (Random.Range (-xPos, xPos), Random.Range (yMin, yMax));
			aParticle.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));

			aParticle.SetActive(true);
		}
	}

	public void Update ()
	{
		timeNow+=Time.deltaTime;
		
		if (timeNow > timeDelta) {
			int num = Random.Range (minParticle, maxParticle + 1);

			for (int i = 0; i < num; i++) {
				// Each particle picks the left or right edge with even odds.
				var position = new Vector3 (Random.value > 0.5 ? xPos:-xPos, Random.Range (yMin, yMax));
				GameObject aParticle = SolranorObjectPool.getInstance().getObjectForType(particle.name,false);
				aParticle.transform.position = position;
				aParticle.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));

				aParticle.SetActive(true);
			}

			// The timer resets to zero rather than subtracting timeDelta, so any overshoot past
			// timeDelta is dropped.
			timeNow = 0;
		}
	}
}
