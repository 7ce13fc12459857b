/*
 * Each frame after the other updates, drops every particle whose energy is above burstEnergy and
 * spawns explosionObject at its position, then writes the rest back to the emitter.
 */
using UnityEngine;

[System.Serializable]
public class findcollideparticles : MonoBehaviour
{
    public findcollideparticles ()
	{
	    this.burstEnergy = 10f;
	}
	
	public  float burstEnergy;
	public  Transform explosionObject;
	
	public virtual void LateUpdate ()
	{
	    Particle[] particles = this.particleEmitter.particles;
	    int[] alive = new int[particles.Length];
	    int livecount = 0;
	    // alive stores indices of kept particles in order, so survivors keep their relative order.
	    for (int i = 0; (i<this.particleEmitter.particleCount); i++) {
	        if ((particles[i].energy<=this.burstEnergy)) { 
	            alive[livecount++] = i;
	        } else {
	            particles[i].color = Color.yellow;
	            if (explosionObject) { 
	                Object.Instantiate(this.explosionObject, particles[i].position, Quaternion.identity);
	            }
	        }
	    }
	    var newParticles = new Particle[livecount];
	    for (int i = 0; (i<livecount); i++) { 
	        newParticles[i] = particles[alive[i]];
	    }
	    // Assigning the shorter array is what removes the dropped particles.
	    this.particleEmitter.particles = newParticles;
	}
	
	public virtual void Main ()
	{
	}
}
