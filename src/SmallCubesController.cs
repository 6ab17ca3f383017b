/*
 * Breaks a character's rendered shape into a grid of small physics cubes. Start builds
 * densitySmallCubes × densitySmallCubes inactive clones of a prefab, sized from the character
 * renderer's bounds and sharing one material. SetSmallCubes lays the clones over the character,
 * colors them, sets their physics, pushes them away and detaches them. DeactiveSmallCubes hides
 * them again so they can be reused.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SmallCubesController : MonoBehaviour {

    public GameObject prefSmallCubes;

    public List<GameObject> listSmallCubes;

    public GameObject characterRigidBody;

    public GameObject characterRender;

    private Material sharedMaterial;

    float densitySmallCubes = 5;

    public bool isGrey = false;

    // Use this for initialization
    void Start()
    {
        CreateSmallCubes();
    }

    Color MapColorToGreyScale(Color color)
    {

        // A weighted sum of the channels gives a single grey level with alpha forced to 1, so pure
        // red maps to a grey of about 0.389.
        float result = 0.389f * color.r + 0.1465f * color.g + 0.4645f * color.b;

        return new Color(result, result, result, 1);
    }

    private void CreateSmallCubes()
    {
        Bounds bd = characterRender.renderer.bounds;
        // With bounds 2 units wide and a density of 5, each cube is 0.4 wide, and its depth reuses
        // the x size.
        var scale = bd.size.x / densitySmallCubes;
        var scaleY = bd.size.y / densitySmallCubes;

        prefSmallCubes.SetActive(false);

        // Reading .material gives the prefab its own material instance, and every clone then
        // shares it, so one color write recolors all plain cubes.
        sharedMaterial = prefSmallCubes.renderer.material;

        for (int i = 0; i < densitySmallCubes; i++)
        {
            for (int j = 0; j < densitySmallCubes; j++)
            {
                var clone = (GameObject)Instantiate(prefSmallCubes);
                clone.transform.localScale = new Vector3(scale, scaleY, scale);
                listSmallCubes.Add(clone);
                clone.SetActive(false);
                clone.transform.parent = transform;
                clone.renderer.sharedMaterial = sharedMaterial;
            }
        }
    }

    public void SetSmallCubes(Vector2 lastVelocity, Character choosedCharacter)
    {
        if (listSmallCubes.Count == 0)
            return;

        Bounds bd = characterRender.renderer.bounds;
        var scale = bd.size.x / densitySmallCubes;
        var scaleY = bd.size.y / densitySmallCubes;

        // The origin is the centre of the top-left cell: the left edge plus half a cube width, and
        // the top edge minus half a cube height.
        Vector3 origin = new Vector3(characterRender.transform.position.x - bd.extents.x + scale/2,
                                    characterRender.transform.position.y + bd.extents.y - scaleY/2,
                                    characterRender.transform.position.z + bd.extents.z + scale);

        int counter = 0;
        for (int i = 0; i < densitySmallCubes; i++)
        {
            for (int j = 0; j < densitySmallCubes; j++)
            {
                // Rows step down by i and columns step right by j, filling the list in row order,
                // and z comes from the character rather than from origin.
                listSmallCubes[counter++].transform.position = new Vector3(origin.x + j * scale, origin.y - i * scaleY, characterRender.transform.position.z);
            }
        }

        if (isGrey)
        {
            sharedMaterial.color = MapColorToGreyScale(choosedCharacter.mainColor);
        }
        else
        {
           sharedMaterial.color = choosedCharacter.mainColor;
        }
       
        int cdCount = 0;
        foreach (GameObject cd in listSmallCubes)
        {
            cd.transform.parent = transform;
            cd.SetActive(true);

            if (isGrey)
            {
                cd.transform.localScale = new Vector3(1,1,1);
            }

            // Copies the character's physics values; when it has no Rigidbody2D, fixed physics
            // values are used.
            if (characterRigidBody.rigidbody2D != null)
            {
                // Mass is split evenly: a character of mass 5 at density 5 gives each of the 25
                // cubes a mass of 0.2.
                cd.rigidbody2D.mass = characterRigidBody.rigidbody2D.mass / (float)Math.Pow(densitySmallCubes, 2);
                cd.rigidbody2D.drag = characterRigidBody.rigidbody2D.drag;
                cd.rigidbody2D.angularDrag = characterRigidBody.rigidbody2D.angularDrag;
                cd.rigidbody2D.gravityScale = characterRigidBody.rigidbody2D.gravityScale;
            }
            else
            {
                cd.rigidbody2D.mass = 1 / (float)Math.Pow(densitySmallCubes, 2);
                cd.rigidbody2D.drag = 0.1f;
                cd.rigidbody2D.angularDrag = 0.01f;
                cd.rigidbody2D.gravityScale = 3.5f;
            }

            cd.rigidbody2D.velocity = Vector2.zero;
            cd.rigidbody2D.angularDrag = 0;

            float forceX = 100;

            if (isGrey)
            {
                // Grey mode ignores lastVelocity and applies a random sideways force of up to ±300
                // and an upward force of up to 800, both scaled by mass, plus a random spin.
                cd.rigidbody2D.AddForce(new Vector2(UnityEngine.Random.Range(-forceX * 3, forceX *3) * cd.rigidbody2D.mass, 8 * UnityEngine.Random.Range(0, forceX) * cd.rigidbody2D.mass));
                cd.rigidbody2D.angularVelocity = UnityEngine.Random.Range(1f, 1000f);
            }
            else
            {
                cd.rigidbody2D.AddForce(lastVelocity * UnityEngine.Random.Range(2f, 6f));
            }

            //Set character color if that color alpha value is > 0, otherwise use character material color
            if (choosedCharacter.colors[cdCount].a != 0)
            {
                if (isGrey)
                {
                    // Assigning to renderer.material gives this cube its own material copy, so it
                    // stops following sharedMaterial.
                    cd.renderer.material.color = MapColorToGreyScale(choosedCharacter.colors[cdCount]);
                }
                else
                {
                    cd.renderer.material.color = choosedCharacter.colors[cdCount];
                }
                
            }
            else
            {
                // Restores the shared material in case an earlier call gave this cube its own
                // copy.
                cd.renderer.sharedMaterial = sharedMaterial;
            }

            // cdCount pairs each cube with its entry in choosedCharacter.colors, so that array
            // needs one color per cube, which is 25 at density 5.
            cdCount++;

            cd.transform.parent = null;
        }
    }

    public void DeactiveSmallCubes()
    {
        foreach (GameObject cd in listSmallCubes)
        {
            // Cubes are hidden and stopped but stay detached, and the next SetSmallCubes call
            // re-parents and repositions them.
            cd.SetActive(false);
            cd.rigidbody2D.velocity = Vector2.zero;
            cd.rigidbody2D.angularDrag = 0;
        }

    }

}
