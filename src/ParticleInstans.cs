/*
 * Scene singleton that switches the emission of one ParticleSystem on and off.
 */
using UnityEngine;

public class ParticleInstans : MonoBehaviour {
	
	[SerializeField]
	private ParticleSystem ps;
	
	// Singleton pattern
    private static ParticleInstans myInstance;
    public static ParticleInstans Instance
    {
        get
        {
            if(myInstance == null)
            {
                // Until Start registers an instance, the first one in the scene is found lazily.
                myInstance = FindObjectOfType(typeof(ParticleInstans)) as ParticleInstans;
            }
            return myInstance;
        }
    }
	
	void Start () {
		myInstance = this;
		// Emission starts off until something calls ParticleMode.
		ParticleMode(false);
	}

	public void ParticleMode(bool Mode = true) {
		ps.enableEmission = Mode;
	}
}
