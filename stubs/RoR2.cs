// Stand-in for the game: the members the plugin calls.
using System;
using System.Linq;
using UnityEngine;

namespace RoR2
{
    public class SpawnCard : ScriptableObject
    {
        public enum EliteRules { Default, Lunar }

        public EliteRules eliteRules;
    }

    public class DirectorCard
    {
        public SpawnCard spawnCard;
        public int cost;
    }

    public class DirectorCardCategorySelection : ScriptableObject
    {
        public struct Category
        {
            public DirectorCard[] cards;
        }

        public Category[] categories;
    }

    public class EliteDef : ScriptableObject
    {
        public float healthBoostCoefficient, damageBoostCoefficient;
    }

    public static class RoR2Content
    {
        public static class Elites
        {
            public static EliteDef Poison, Haunted;
        }
    }

    public static class RoR2Application
    {
        public static Action onLoad;
    }

    public class Run : MonoBehaviour
    {
        public static Run instance;
        public int loopClearCount;
    }

    public class TeleporterInteraction : MonoBehaviour
    {
        public class ChargingState
        {
        }

        public static TeleporterInteraction instance;
        public CombatDirector bossDirector;
        public object currentState;
    }

    public class CombatDirector : MonoBehaviour
    {
        public class EliteTierDef
        {
            public float costMultiplier;
            public EliteDef[] eliteTypes;
            public Func<SpawnCard.EliteRules, bool> isAvailable;
        }

        public static EliteTierDef[] eliteTiers;
        public float eliteBias = 1, monsterCredit;
        public DirectorCard currentMonsterCard;
        public EliteTierDef currentActiveEliteTier;
        public EliteDef currentActiveEliteDef;

        public void Awake()
        {
        }

        public void PrepareNewMonsterWave(DirectorCard monsterCard)
        {
            currentMonsterCard = monsterCard;
            // The last tier offered to the card's rules whose price the credit covers.
            currentActiveEliteTier = eliteTiers.LastOrDefault(tier => tier.isAvailable(monsterCard.spawnCard.eliteRules)
                && monsterCredit >= monsterCard.cost * tier.costMultiplier * eliteBias);
            currentActiveEliteDef = currentActiveEliteTier?.eliteTypes[0];
        }
    }
}
