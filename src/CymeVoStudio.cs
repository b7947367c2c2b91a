/*
 * Asset type, creatable from the editor, holding per-level times and objective strings.
 */
using UnityEngine;

[CreateAssetMenuAttribute]

public class CymeVoStudio : ScriptableObject
{

    public static CymeVoStudio instance;

    public int[] levelTimes;

    public string[] levelObjectives;
}
