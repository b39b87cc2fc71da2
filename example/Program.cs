// Does the host's part.
using BepInEx;
using Prototype;
using RoR2;
using System.Reflection;
using UnityEngine.AddressableAssets;

// Two cards with default elite rules make up the void family category that the asset dictionary
// serves under this key.
DirectorCard[] cards = [new() { spawnCard = new() }, new() { spawnCard = new() }];
Addressables.assets["RoR2/DLC1/Common/dccsVoidFamily.asset"] = new DirectorCardCategorySelection { categories = [new() { cards = cards }] };
// Poison starts at health 18 and damage 6 in one tier costing 6, so the later print shows what
// loading changed.
var poison = RoR2Content.Elites.Poison = new() { healthBoostCoefficient = 18, damageBoostCoefficient = 6 };
CombatDirector.eliteTiers = [new() { costMultiplier = 6, eliteTypes = [poison] }];

var plugin = typeof(EliteAdjustments).GetCustomAttribute<BepInPlugin>();
Console.WriteLine($"Loading [{plugin.Name} {plugin.Version}]");
new EliteAdjustments().Awake();

// Invoking onLoad directly throws if no handler was added, so Awake has to run before this line.
RoR2Application.onLoad();
Console.WriteLine($"{cards[0].spawnCard.eliteRules} {cards[1].spawnCard.eliteRules}; cost {CombatDirector.eliteTiers[0].costMultiplier}, health {poison.healthBoostCoefficient}, damage {poison.damageBoostCoefficient}");

var boss = new CombatDirector();
// The teleporter holds this director as its boss director before Awake runs; the tests expect the
// boss bias only in that case.
var teleporter = TeleporterInteraction.instance = new() { bossDirector = boss };
Run.instance = new();
boss.Awake();
foreach (var credit in new[] { 900f, 1500f })
{
    boss.monsterCredit = credit;
    boss.PrepareNewMonsterWave(new() { spawnCard = new(), cost = 100 });
    Console.WriteLine($"bias {boss.eliteBias}, elite {(bool)boss.currentActiveEliteDef}, credit {boss.monsterCredit}");
    // The first wave runs with no teleporter state, and every wave after it sees a charging
    // teleporter.
    teleporter.currentState = new TeleporterInteraction.ChargingState();
}
