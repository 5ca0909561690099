/*
 * Each physics step copies selected from the UnlockCharacter on this object. For ids 1 to 5, 14
 * and 21 to 25, it turns on TransformationBloco at that index and turns off every other listed
 * index. Slots 0, 6 to 13 and 15 to 20 are never touched and keep their scene state.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveTransformationBlocs : MonoBehaviour
{
    public int selected1;

    public GameObject[] TransformationBloco;

    public virtual void FixedUpdate()
    {
        // Stored ids are used directly as indices, and the else branches write index 25 on every
        // step, so the array needs at least 26 entries whatever is selected.
        selected1 = GetComponent<UnlockCharacter>().selected;
        // For example, selected 22 turns index 22 on and turns indices 1 to 5, 14, 21 and 23 to 25
        // off, while selected 7 turns every listed index off.
        if (selected1 == 1)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[1].active = false;
        }

        if (selected1 == 2)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[2].active = false;
        }

        if (selected1 == 3)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[3].active = false;
        }

        if (selected1 == 4)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[4].active = false;
        }

        if (selected1 == 5)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[5].active = false;
        }

        if (selected1 == 14)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[14].active = false;
        }

        if (selected1 == 21)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[21].active = false;
        }

        if (selected1 == 22)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[22].active = false;
        }

        if (selected1 == 23)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[23].active = false;
        }

        if (selected1 == 24)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[24].active = false;
        }

        if (selected1 == 25)
        {
            TransformationBloco[selected1].active = true;
        }
        else
        {
            TransformationBloco[25].active = false;
        }
    }

    public virtual void Main()
    {
    }
}
