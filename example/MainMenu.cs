/*
 * Builds the menu scene in memory from the item and booster pack assets. Build gives each script
 * its own inactive object, lets an optional lambda set fields by hand, and then fills every public
 * UI field that is still null with a new child object named "Object/field". Open activates every
 * object except panels and card setters, then runs one frame. Click and Describe drive and read
 * the scene after that. bikes must be filled before the first Add, because Wire sizes Toggle lists
 * from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main-menu scene, built in code as the engine would load it: one object per script, UI
/// children named "Object/field" after the fields they fill and wired as the inspector would.
/// </summary>
public class MainMenu
{
	/// <summary>
	/// Every created object in creation order, hidden ones included, so a script's object comes
	/// before its wired children.
	/// </summary>
	public readonly List<GameObject> objects = new List<GameObject> ();
	private readonly List<GameObject> hidden = new List<GameObject> ();
	private List<ItemInfo> bikes;

	public static MainMenu Build()
	{
		MainMenu m = new MainMenu ();
		m.bikes = GuiManager.items.FindAll (i => i.itemType == ItemInfo.itemTypes.BIKE);
		// bikes[0] throws if there is no bike, and Find gives null if there is no rider. Except
		// then keeps the two main items out of the rest, so neither gets a second tile.
		List<ItemInfo> tiles = new List<ItemInfo> { m.bikes [0], GuiManager.items.Find (i => i.itemType == ItemInfo.itemTypes.RIDER) };
		tiles.AddRange (GuiManager.items.Except (tiles));
		m.Add<MsgManager> ("MsgManager");
		m.Add<BuyPopUpSetter> ("BuyPopUpSetter");
		// Clock and carousel are created before the lambdas that capture them.
		ClockManager clock = m.Add<ClockManager> ("ClockManager");
		ItemArrowSetter carousel = m.Add<ItemArrowSetter> ("ItemArrowSetter", s => s.items = m.bikes);
		m.Add<SkinArrowSetter> ("SkinArrowSetter", s => s.item = carousel);
		// ItemSetter0 and ItemSetter1 are the main bike and rider tiles.
		for (int i = 0; i < tiles.Count; i++)
		{
			// Copied so each lambda keeps its own index rather than the loop's last value.
			int n = i;
			m.Add<ItemSetter> ("ItemSetter" + n, s => { s.item = tiles [n]; s.isMainA = n == 0; s.isMainB = n == 1; });
		}
		// Takes the first pack in ordinal file order; indexing throws if the folder holds none.
		LimitedReward reward = m.Add<LimitedReward> ("LimitedReward", s => s.pack = Resources.LoadAll<BoosterPackInfo> ("BoosterPacks") [0]);
		// Part makes a new object under this name with a Button; it is not hidden, so Open shows
		// it.
		m.Part<Button> ("LimitedReward/button").onClick.AddListener (reward.ShowVideoReward);
		m.Add<MoreCoinsSetter> ("MoreCoinsSetter", s => { s.watchAmount = 100; s.changeAmount = 1000; s.changePrice = 10; });
		m.Add<MoreHardCoinsSetter> ("MoreHardCoinsSetter", s => { s.watchAmount = 1; s.changeAmount = 1; s.changePrice = 1000; });
		m.Add<NewStageSetter> ("NewStageSetter");
		m.Add<OpenSlotPopUpSetter> ("OpenSlotPopUpSetter");
		// The Text is added before the script, so the script's GetComponent finds it once Awake
		// runs.
		m.Add<PlayerNameSetter> ("PlayerNameSetter", null, typeof (Text));
		m.Add<PlayerTeamSetter> ("PlayerTeamSetter", null, typeof (Text));
		m.Add<PlayerLevelSetter> ("PlayerLevelSetter", null, typeof (Text));
		m.Add<PlayerPxSetter> ("PlayerPxSetter", null, typeof (Text));
		m.Add<PlayerPxBarSetter> ("PlayerPxBarSetter", null, typeof (Image));
		m.Add<RankSetter> ("RankSetter", null, typeof (Text));
		QuickStageSetter quick = m.Add<QuickStageSetter> ("QuickStageSetter");
		m.Part<Button> ("QuickStageSetter/play").onClick.AddListener (quick.LoadStage);
		m.Add<SettingsSetter> ("SettingsSetter");
		// ShopItemManager is added before the script, so the lambda reaches it through
		// GetComponent.
		m.Add<ShopItemSetter> ("ShopItemSetter", s => { s.GetComponent<ShopItemManager> ().cardId = "card2"; s.GetComponent<ShopItemManager> ().price = 100; }, typeof (ShopItemManager));
		m.Add<ShopTimerSetter> ("ShopTimerSetter", s => s.clock = clock, typeof (Text));
		m.Add<SkinSetter> ("SkinSetter", s => s.GetComponent<SkinnedMeshRenderer> ().materials = new[] { new Material { name = "Visera" }, new Material { name = "Body" } }, typeof (SkinnedMeshRenderer));
		return m;
	}

	/// <summary>
	/// Loads the scene: Awake and OnEnable object by object, then the first frame.
	/// </summary>
	public void Open()
	{
		// Each activation runs Awake and then OnEnable, object by object, with parents before
		// their children.
		foreach (GameObject o in objects.Except (hidden))
		{
			o.SetActive (true);
		}
		Engine.RunFrame (1f);
	}

	public GameObject Find(string name)
	{
		// Gives the first object with exactly this name, or null; Get then throws
		// NullReferenceException for an unknown name.
		return objects.Find (o => o.name == name);
	}

	public T Get<T>(string name)
	{
		return Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Clicks a shown button and runs a frame.
	/// </summary>
	public void Click(string name)
	{
		GameObject o = Find (name);
		// Unknown names, objects without a Button and inactive buttons all give ArgumentException,
		// which the console loop catches.
		if (o == null || o.GetComponent<Button> () == null || !o.activeSelf)
		{
			throw new ArgumentException ("No shown button " + name);
		}
		o.GetComponent<Button> ().onClick.Invoke ();
		Engine.RunFrame (1f);
	}

	/// <summary>
	/// Each text, image, toggle, button and child object, as "Object/field" and its value.
	/// </summary>
	public Dictionary<string, string> Describe()
	{
		Dictionary<string, string> lines = new Dictionary<string, string> ();
		foreach (GameObject o in objects)
		{
			List<string> values = new List<string> ();
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Toggle toggle = o.GetComponent<Toggle> ();
			if (text != null) values.Add ("\"" + text.text + "\"");
			if (image != null) values.Add ("sprite " + (image.sprite == null ? "none" : image.sprite.name) + ", fill " + image.fillAmount);
			if (toggle != null) values.Add (toggle.isOn ? "on" : "off");
			if (o.GetComponent<Button> () != null) values.Add ("button");
			// Objects without UI parts are listed only if they are children, so script objects are
			// left out. Example: an Image named "...Button" gives "sprite none, fill 1, button,
			// shown".
			if (values.Count > 0 || o.name.Contains ('/'))
			{
				values.Add (o.activeSelf ? "shown" : "hidden");
				// Entries are keyed by name, so a later object with the same name replaces an
				// earlier one.
				lines [o.name] = string.Join (", ", values);
			}
		}
		return lines;
	}

	private T Add<T>(string name, Action<T> wire = null, params Type[] beside) where T : MonoBehaviour
	{
		// The object starts inactive, so Awake waits for Open and sees the fields set by wire and
		// Wire.
		GameObject o = Create (name);
		foreach (Type type in beside)
		{
			o.AddComponent (type);
		}
		T script = o.AddComponent<T> ();
		if (wire != null)
		{
			wire (script);
		}
		// Runs after wire, and Wire skips non-null fields, so fields set by hand are kept.
		Wire (script, name);
		return script;
	}

	/// <summary>
	/// Fills each empty field of a UI type, or a list of one, with a new child object.
	/// </summary>
	private void Wire(Component script, string name)
	{
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
		{
			// A generic field is read as a list of its first type argument; array fields are not
			// generic and are skipped.
			Type type = field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments () [0] : field.FieldType;
			// The null check also leaves alone each Component's public gameObject field, which
			// AddComponent has already set.
			if (field.GetValue (script) != null || !(type == typeof (GameObject) || type == typeof (Material) || typeof (Component).IsAssignableFrom (type)))
			{
				continue;
			}
			string path = name + "/" + field.Name;
			if (type == field.FieldType)
			{
				field.SetValue (script, Part (type, path));
				continue;
			}
			IList list = (IList)Activator.CreateInstance (field.FieldType);
			// Example: with three bikes, a Toggle list field f gets children "Name/f0" to
			// "Name/f2"; CardSetter lists get two.
			int count = type == typeof (CardSetter) ? 2 : type == typeof (Toggle) ? bikes.Count : 1;
			for (int i = 0; i < count; i++)
			{
				list.Add (Part (type, path + i));
			}
			field.SetValue (script, list);
		}
	}

	private T Part<T>(string name)
	{
		return (T)Part (typeof (T), name);
	}

	/// <summary>
	/// Panels and card setters start hidden; an Image named as a button gets a Button beside it.
	/// </summary>
	private object Part(Type type, string name)
	{
		// A Material gets no object of its own.
		if (type == typeof (Material))
		{
			return new Material { name = name };
		}
		GameObject o = Create (name);
		if (type == typeof (GameObject) || type == typeof (CardSetter))
		{
			hidden.Add (o);
		}
		if (type == typeof (GameObject))
		{
			return o;
		}
		if (type == typeof (Image) && name.EndsWith ("Button"))
		{
			o.AddComponent<Button> ();
		}
		Component part = o.AddComponent (type);
		// Recursing fills the part's own fields too, such as a CardSetter's icon as "Path/icon".
		Wire (part, name);
		return part;
	}

	private GameObject Create(string name)
	{
		GameObject o = new GameObject (name);
		o.SetActive (false);
		objects.Add (o);
		return o;
	}
}
