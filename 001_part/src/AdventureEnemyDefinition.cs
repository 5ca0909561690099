/*
 * Holds one string, def, set from outside; Start does nothing.
 */
using UnityEngine;
public class AdventureEnemyDefinition : MonoBehaviour
{
    public string def;
    void Start() {
    }
}
