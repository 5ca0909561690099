using System;
using UnityEngine;

/// <summary>
/// Carried by an attack's hitbox ("ImpulsePunch", "ImpulseKiblast", "ImpulseEspecial" and the
/// enemies' own). The fighter it strikes reads tempodeimpulso as the length, in seconds, of the
/// knockback it takes from that attack.
/// </summary>
[Serializable]
public class ImpulseTime : MonoBehaviour
{
	public float tempodeimpulso;
}
