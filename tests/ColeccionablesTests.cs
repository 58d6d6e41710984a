/*
 * Exercises collectible pickups in a level. Touching one with the ambulance hides it, shows a
 * count label, notifies the games service and stores the per-level count in PlayerPrefs. A level
 * spawns only the items beyond that stored count.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class ColeccionablesTests
{
	/// <summary>
	/// Gives null when the slot spawned no item, which is how the spawn test reads a collected
	/// slot.
	/// </summary>
	static GameObject Item(string slot) => Go(slot).GetComponentsInChildren<ItemEvent>().Select(i => i.gameObject).FirstOrDefault();
	static GameObject Label(GameObject item) => Engine.Objects.FirstOrDefault(o => o.name == "EtiquetaLogro(Clone)" && o.GetComponent<UILabel>().enabled);

	[Fact]
	public void APickedCandyCountsShowsItsLabelAndIsGoneAfterTheTween()
	{
		Level(1);
		var candy = Item("Caramelo1");
		Engine.Touch(Go("Ambulancia"), candy);
		Assert.False(candy.GetComponent<Renderer>().enabled);
		Assert.False(candy.GetComponent<Collider>().enabled);
		var label = Label(candy);
		Assert.Equal("1/50", label.GetComponent<UILabel>().text);
		Assert.Contains("increment ACHIEVEMENT_ID_CANDY_FRENEZY 1", Calls);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.CANDY_FRENEZY + EventFrenezyElement.LEVEL + 1));
		// The 1.1 s wait outlasts the tween; Unity's overloaded == then reports the destroyed item
		// and label as null.
		Wait(1.1f);
		Assert.True(candy == null);
		Assert.True(label == null);

		Engine.Touch(Go("Ambulancia"), Item("Pelota1"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_ball_1"));
		Assert.Contains("increment ACHIEVEMENT_ID_BALLS_FRENEZY 1", Calls);
	}

	[Fact]
	public void OnlyItemsNotYetCollectedSpawn()
	{
		// A stored count of 2 candies and 1 ball for level 2 keeps the first two candies and the
		// ball away.
		Level(2, (AchivmentList.CANDY_FRENEZY + EventFrenezyElement.LEVEL + 2, 2), ("current_ball_2", 1));
		Assert.Null(Item("Caramelo1"));
		Assert.Null(Item("Caramelo2"));
		Assert.NotNull(Item("Caramelo3"));
		Assert.Null(Item("Pelota1"));
	}

	[Fact]
	public void TheLabelCountsTheItemsOfLevelsOneToTen()
	{
		// Level 10's stored 3 counts and the level 0 key does not, so one more pickup shows 3 + 1
		// = 4 rather than 11.
		Level(1, (AchivmentList.CANDY_FRENEZY + EventFrenezyElement.LEVEL + 10, 3), (AchivmentList.CANDY_FRENEZY + EventFrenezyElement.LEVEL + 0, 7));
		var candy = Item("Caramelo1");
		Engine.Touch(Go("Ambulancia"), candy);
		Assert.Equal("4/50", Label(candy).GetComponent<UILabel>().text);
	}
}
