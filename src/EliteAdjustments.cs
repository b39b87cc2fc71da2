/*
 * Retunes elite spawning: on startup it sets void family spawn cards to lunar elite rules, applies
 * this class's Harmony patches and hooks game load. After load, the tiers holding Poison or
 * Haunted elites become available earlier, cost less and grant smaller boosts. For the teleporter
 * boss director it lowers elite bias, holds later waves to the first wave's monster credit, and
 * can raise leftover credit to a whole multiple of the elite cost.
 */
using BepInEx;
using HarmonyLib;
using RoR2;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Prototype
{
    [BepInPlugin(identifier, "EliteAdjustments", version)]
    public class EliteAdjustments : BaseUnityPlugin
    {
        public const string identifier = "prototype.elite.adjustments";
        public const string version = "0.1.1";

        /// <summary>
        /// Shared between the patches: null until the boss director's first wave records its
        /// credit, and cleared again whenever a boss director wakes.
        /// </summary>
        private static float? credit;

        public void Awake()
        {
            foreach (var card in Addressables.LoadAssetAsync<DirectorCardCategorySelection>("RoR2/DLC1/Common/dccsVoidFamily.asset").WaitForCompletion().categories
                .SelectMany(x => x.cards))
                card.spawnCard.eliteRules = SpawnCard.EliteRules.Lunar;

            Harmony.CreateAndPatchAll(GetType());
            RoR2Application.onLoad += AllowPostLoopElites;
        }

        private static void AllowPostLoopElites()
        {
            var visited = new HashSet<EliteDef>();

            foreach (var tier in CombatDirector.eliteTiers)
            {
                if (tier.eliteTypes.Contains(RoR2Content.Elites.Poison) || tier.eliteTypes.Contains(RoR2Content.Elites.Haunted))
                {
                    // Only Default rules qualify, and only after at least one loop or while the
                    // teleporter charges; a missing run or teleporter makes that condition false,
                    // and all other rules are refused.
                    tier.isAvailable = rules => rules switch
                    {
                        SpawnCard.EliteRules.Default => Run.instance?.loopClearCount > 0 || TeleporterInteraction.instance?.currentState is TeleporterInteraction.ChargingState,
                        _ => false,
                    };

                    tier.costMultiplier /= 1.5f;

                    foreach (var elite in tier.eliteTypes)
                    {
                        // The set stops an elite listed in several tiers from being weakened
                        // twice; null entries are skipped.
                        if (elite && visited.Add(elite))
                        {
                            elite.healthBoostCoefficient /= 1.5f;
                            elite.damageBoostCoefficient /= 1.2f;
                        }
                    }
                }
            }
        }

        [HarmonyPatch(typeof(CombatDirector), nameof(CombatDirector.Awake))]
        [HarmonyPrefix]
        private static void AllowEliteBosses(CombatDirector __instance)
        {
            if (__instance == TeleporterInteraction.instance?.bossDirector)
            {
                __instance.eliteBias /= 1.5f;
                credit = null;
            }
        }

        [HarmonyPatch(typeof(CombatDirector), nameof(CombatDirector.PrepareNewMonsterWave))]
        [HarmonyPrefix]
        private static void ResetMonsterCredit(CombatDirector __instance)
        {
            if (__instance == TeleporterInteraction.instance?.bossDirector)
            {
                // The first wave sets the cap; later waves with more credit are lowered to it.
                if (credit == null)
                    credit = __instance.monsterCredit;

                else if (__instance.monsterCredit > credit)
                    __instance.monsterCredit = credit.Value;
            }
        }

        [HarmonyPatch(typeof(CombatDirector), nameof(CombatDirector.PrepareNewMonsterWave))]
        [HarmonyPostfix]
        private static void ReduceEliteCost(CombatDirector __instance)
        {
            if (__instance == TeleporterInteraction.instance?.bossDirector && __instance.currentActiveEliteDef)
            {
                var cost = __instance.currentMonsterCard.cost * __instance.currentActiveEliteTier.costMultiplier;

                // Example: card cost 40, multiplier 3 gives 120; credit 300 leaves 60, at least
                // 40, so credit becomes 360; a remainder under 40 changes nothing.
                if (__instance.monsterCredit % cost >= __instance.currentMonsterCard.cost)
                    __instance.monsterCredit = cost * Mathf.Ceil(__instance.monsterCredit / cost);
            }
        }
    }
}
