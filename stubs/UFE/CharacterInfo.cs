// Stands in for UFE's character and move data (CharacterInfo, MoveSetData, MoveInfo), as plain holders.
using UnityEngine;

namespace CharacterInfoEditor
{
    public class CharacterInfo
    {
        public string characterName;
        public float lifePoints;
        public float maxGaugePoints;
        public GameObject characterPrefab;
        public MoveSetData[] moves = new MoveSetData[0];
        public Material Gloves, Shorts, Shoes, Tatoos;
    }
}

public class MoveSetData
{
    public MoveInfo[] attackMoves = new MoveInfo[0];
}

public class MoveInfo
{
    public string name;
    public AnimationClip animationClip;
}
