using UnityEngine;

using System;

[System.Serializable]
public class fnx : MonoBehaviour
{
	public ParticleSystem m_System;
	public ParticleSystem.Particle[] m_Particles1;
    public ParticleSystemRenderer m_Particles;
    public Material mat;
    float cutoff;
    
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Raises the renderer material's _Cutoff each step while particles are alive; the cutoff is
	/// kept across steps, so it keeps rising.
	/// </summary>
	void FixedUpdate ()
	{
		int numParticlesAlive = m_System.GetParticles (m_Particles1);
		for (int i = 0; i < numParticlesAlive; i++) {
            Material[] mat = new Material[numParticlesAlive];
            mat[i] = this.mat;
            m_Particles.material = mat[i];

				cutoff += Time.deltaTime;
				mat [i].SetFloat ("_Cutoff", cutoff);

		}

	}
}
