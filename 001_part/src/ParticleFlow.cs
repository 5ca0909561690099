/*
 * In LateUpdate, adds m_Drift of upward velocity each frame to every live particle of the attached
 * particle system, reading the particles into a reusable buffer and writing them back.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(ParticleSystem))]
public class ParticleFlow : MonoBehaviour
{
   public ParticleSystem m_System;
   public ParticleSystem.Particle[] m_Particles;
   public float m_Drift;
   
   public ParticleFlow ()
	{
		m_Drift = 0.01f;
	}

   void LateUpdate()
   {
       InitializeIfNeeded();

       int numParticlesAlive = m_System.GetParticles(m_Particles);

       // Change only the particles that are alive
       for (int i = 0; i < numParticlesAlive; i++)
       {
           m_Particles[i].velocity += Vector3.up * m_Drift;
       }

       // Apply the particle changes to the particle system
       m_System.SetParticles(m_Particles, numParticlesAlive);
   }

   public virtual void InitializeIfNeeded ()
   {
		if (m_System == null) {
			m_System = GetComponent<ParticleSystem> ();
		}
		// The buffer is kept while it can hold maxParticles; otherwise it is reallocated so that
		// GetParticles returns every live particle.
		if (m_Particles != null && m_Particles.Length >= m_System.main.maxParticles) {
			return;
		} else {
			m_Particles = new ParticleSystem.Particle[m_System.main.maxParticles];
		}
	}
}
