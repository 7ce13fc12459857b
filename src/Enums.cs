/*
 * Serializable enums with explicit integer values; Quest, Page and AISpells reserve None as zero,
 * while barre starts at Health.
 */
using System;
[Serializable]
public enum barre
{
	Health = 0,
	Mana = 1,
	Bleed = 2,
}

[Serializable]
public enum Page
{
	None = 0,
	Main = 1,
	Options = 2,
	Credits = 3,
}

[Serializable]
public enum Quest
{
	None = 0,
	StartingAct = 1,
	DeerKiller = 2,
	PeskyBandits = 3,
	WayOfTheWarrior1 = 4,
	WayOfTheWarrior2 = 5,
	WayOfTheWarrior3 = 6,
	ZombieSlayer = 7,
}

[Serializable]
public enum AISpells
{
	None = 0,
	PlantSnare = 1,
}
