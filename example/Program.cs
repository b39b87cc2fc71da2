// The start: does the host's part, as the game's content, BepInEx and the game, and no more.
using BepInEx;
using Prototype;
using RoR2;
using System;
using System.Reflection;
using UnityEngine.AddressableAssets;

// The game's content.
DirectorCard[] cards = [new() { spawnCard = new() }, new() { spawnCard = new() }];
Addressables.assets["RoR2/DLC1/Common/dccsVoidFamily.asset"] = new DirectorCardCategorySelection { categories = [new() { cards = cards }] };
var poison = RoR2Content.Elites.Poison = new() { healthBoostCoefficient = 18, damageBoostCoefficient = 6 };
var tier = new CombatDirector.EliteTierDef { costMultiplier = 6, eliteTypes = [poison] };
CombatDirector.eliteTiers = [tier];

// BepInEx loads the plugin.
var plugin = typeof(EliteAdjustments).GetCustomAttribute<BepInPlugin>();
Console.WriteLine($"Loading [{plugin.Name} {plugin.Version}]");
new EliteAdjustments().Awake();

// The game.
RoR2Application.onLoad();
Console.WriteLine($"Void family: {cards[0].spawnCard.eliteRules}, {cards[1].spawnCard.eliteRules}");
Console.WriteLine($"Tier cost {tier.costMultiplier}; health {poison.healthBoostCoefficient}, damage {poison.damageBoostCoefficient}");

Run.instance = new();
var boss = new CombatDirector();
var teleporter = TeleporterInteraction.instance = new() { bossDirector = boss };
boss.Awake();
var card = new DirectorCard { spawnCard = new(), cost = 100 };
foreach (var credit in new[] { 900f, 1500f })
{
    boss.monsterCredit = credit;
    boss.PrepareNewMonsterWave(card);
    Console.WriteLine($"{(teleporter.currentState is null ? "Idle" : "Charging")}: bias {boss.eliteBias}, elite {(bool)boss.currentActiveEliteDef}, credit {boss.monsterCredit}");
    teleporter.currentState = new TeleporterInteraction.ChargingState();
}
