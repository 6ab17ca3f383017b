/*
 * Collects a Character component from each child during Awake and shows one character at a time.
 * It remembers which type is active, so a repeated request for that type does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowCharacter : MonoBehaviour {

    public List<Character> listCharacters;

    public Character showedCharacter;

    EnumCharacters currentActivated = EnumCharacters.None;

    void Awake()
    {
        foreach (Transform tr in transform)
        {
            listCharacters.Add(tr.gameObject.GetComponent<Character>());
        }
        // Defaults to the first child, so Awake throws when there are no children.
        showedCharacter = listCharacters[0];
    }

    public void ActiveCharacter(EnumCharacters type)
    {
        if (type == currentActivated)
            return;

        DeactiveAllCharacters();

        foreach (Character ch in listCharacters)
        {
            if (ch.type == type)
            {
                ch.gameObject.SetActive(true);
                showedCharacter = ch;
            }
            else
            {
                ch.gameObject.SetActive(false);
            }
        }

        currentActivated = type;
    }

    public void DeactiveAllCharacters()
    {
        // Resetting to None lets the next ActiveCharacter call for any type go through the full
        // switch.
        currentActivated = EnumCharacters.None;
        foreach (Character ch in listCharacters)
        {
            ch.gameObject.SetActive(false);
        }
    }

}
