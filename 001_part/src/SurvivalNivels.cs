/*
 * Activates the level object matching the saved survival level, treating a saved 0 as level 1.
 */
using UnityEngine;

public class SurvivalNivels : MonoBehaviour
{
public int survivalNivel;
public GameObject[] NivelObj;

void Start () {
survivalNivel = PlayerPrefs.GetInt("SurvivalNivel");
if (survivalNivel == 0) {
survivalNivel = 1;
}

if (survivalNivel == 1) {
NivelObj[1].active = true;
}

if (survivalNivel == 2) {
NivelObj[2].active = true;
}

}
}
