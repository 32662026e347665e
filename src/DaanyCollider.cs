/*
 * Keeps the particle effect off until an object tagged trally enters this trigger, then turns
 * emission on and destroys this object.
 */
using UnityEngine;

public class DaanyCollider : MonoBehaviour {

    public ParticleSystem p;

	void Start () {
        p.enableEmission = false;
	}
    void Update() { }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "trally")
        {
            p.enableEmission = true;
            Destroy(gameObject);
        }
    }
}
