/*
 * Tests EliteAdjustments against the stubs, with shared static state. The static constructor
 * registers the void family asset, runs Awake and fires onLoad once for the whole class, so every
 * test reads the same patched cards, tiers and elite. Tests and their helpers also reassign
 * Run.instance and TeleporterInteraction.instance, so the helpers' results depend on what earlier
 * calls left set.
 */
using Prototype;
using RoR2;
using UnityEngine.AddressableAssets;
using Xunit;
using static RoR2.SpawnCard.EliteRules;

public class EliteAdjustmentsTests
{
    static DirectorCard[] cards = [new() { spawnCard = new() }, new() { spawnCard = new() }];
    static EliteDef shared = new() { healthBoostCoefficient = 6, damageBoostCoefficient = 6 };
    /// <summary>
    /// Tier 0 is never available and holds no elites. Tiers 1 and 2 both list shared, and tier 1
    /// also lists null, so any change to shared shows through either tier.
    /// </summary>
    static CombatDirector.EliteTierDef[] tiers = CombatDirector.eliteTiers = [new() { costMultiplier = 6, eliteTypes = [], isAvailable = _ => false },
        new() { costMultiplier = 6, eliteTypes = [RoR2Content.Elites.Poison = new(), shared, null] },
        new() { costMultiplier = 6, eliteTypes = [RoR2Content.Elites.Haunted = new(), shared] }];
    static TeleporterInteraction charging = new() { currentState = new TeleporterInteraction.ChargingState() };

    static EliteAdjustmentsTests()
    {
        Addressables.assets["RoR2/DLC1/Common/dccsVoidFamily.asset"] = new DirectorCardCategorySelection { categories = [new() { cards = cards }] };
        new EliteAdjustments().Awake();
        RoR2Application.onLoad();
    }

    [Fact]
    public void VoidFamilyTakesLunarRules() => Assert.All(cards, card => Assert.Equal(Lunar, card.spawnCard.eliteRules));

    [Fact]
    public void PostLoopTiersAreWeakerAndComeAfterALoopOrWhileCharging()
    {
        // Tier 0 keeps multiplier 6 while both later tiers drop from 6 to 4, and shared ends at
        // health 4 and damage 5.
        Assert.Equal([6, 4, 4, 4, 5], [.. tiers.Select(tier => tier.costMultiplier), shared.healthBoostCoefficient, shared.damageBoostCoefficient]);
        // For Default rules the last tier is offered after one cleared loop or while the
        // teleporter charges, but not with no run, nor with a fresh run and an idle teleporter.
        // The last call asks about Lunar while charging is still set, and expects false.
        Assert.Equal([false, false, true, true, false],
            [Offered(null, null), Offered(new(), new()), Offered(new() { loopClearCount = 1 }, null), Offered(null, charging), tiers[2].isAvailable(Lunar)]);
    }

    [Fact]
    public void BossWavesHoldTheirBudgetInWholeEliteCopies()
    {
        var director = new CombatDirector();
        var boss = (TeleporterInteraction.instance = charging).bossDirector = new();
        director.Awake();
        boss.Awake();
        // A plain director keeps bias 1 and its credit. The charging teleporter's boss director
        // gets bias 1/1.5, and credits of 850 and 200 come back unchanged.
        Assert.Equal([1, 1 / 1.5f, 850, 200, 1500], [director.eliteBias, boss.eliteBias, Wave(boss, 850), Wave(boss, 200), Wave(director, 1500)]);
        (charging.bossDirector = boss = new()).Awake();
        // A fresh boss director, awoken while charging, ends both a 900-credit and a 1500-credit
        // wave at 1200.
        Assert.Equal([1200, 1200], [Wave(boss, 900), Wave(boss, 1500)]);
    }

    /// <summary>
    /// Leaves both statics set after it returns, so later calls and tests see the last run and
    /// teleporter passed.
    /// </summary>
    static bool Offered(Run run, TeleporterInteraction teleporter)
    {
        (Run.instance, TeleporterInteraction.instance) = (run, teleporter);
        return tiers[2].isAvailable(Default);
    }

    /// <summary>
    /// Reads the credit back after the wave, so the test sees whatever the patched code did to it.
    /// </summary>
    static float Wave(CombatDirector director, float credit)
    {
        director.monsterCredit = credit;
        director.PrepareNewMonsterWave(new() { spawnCard = new(), cost = 100 });
        return director.monsterCredit;
    }
}
