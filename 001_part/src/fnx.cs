using UnityEngine;

using System;

[System.Serializable]
public class fnx : MonoBehaviour
{
	public ParticleSystem m_System;
	public ParticleSystem.Particle[] m_Particles1;
    public ParticleSystemRenderer m_Particles;
    public Material mat;
    
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Raises the renderer material's _Cutoff each step while particles are alive; with a cutoff
	/// reset to zero each time, it only reaches deltaTime.
	/// </summary>
	void FixedUpdate ()
	{
		int numParticlesAlive = m_System.GetParticles (m_Particles1);
		for (int i = 0; i < numParticlesAlive; i++) {
            Material[] mat = new Material[numParticlesAlive];
            mat[i] = this.mat;
            m_Particles.material = mat[i];
            float cutoff = 0;

				cutoff += Time.deltaTime;
				mat [i].SetFloat ("_Cutoff", cutoff);

		}

	}
}
