// Stand-in for the game's classes.
using UnityEngine;

namespace RoR2
{
    public class SpawnCard
    {
        public enum EliteRules { Default, Lunar }
        public EliteRules eliteRules;
    }

    public class DirectorCard
    {
        public SpawnCard spawnCard;
        public int cost;
    }

    public class DirectorCardCategorySelection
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

    public class Run
    {
        public static Run instance;
        public int loopClearCount;
    }

    public class TeleporterInteraction
    {
        public class ChargingState;

        public static TeleporterInteraction instance;
        public CombatDirector bossDirector;
        public object currentState;
    }

    public class CombatDirector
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

        /// <summary>
        /// Empty here; the game's CombatDirector.Awake does setup work.
        /// </summary>
        public void Awake()
        {
        }

        public void PrepareNewMonsterWave(DirectorCard card)
        {
            currentMonsterCard = card;
            currentActiveEliteTier = eliteTiers.LastOrDefault(tier => tier.isAvailable(card.spawnCard.eliteRules)
                && monsterCredit >= card.cost * tier.costMultiplier * eliteBias);
            // Takes the first elite type, where the game picks one at random.
            currentActiveEliteDef = currentActiveEliteTier?.eliteTypes[0];
        }
    }
}
