/*
 * Runs a shop screen where the player steps through numbered objects, sees the price of each one
 * and buys locked ones with Controller.money. The static selection index and owned flags are
 * loaded from PlayerPrefs in Start and shared with other scripts such as Statistic. Right and Left
 * move the index and save it, and Buy charges for the object and saves its ownership. Update
 * recomputes the locked flag, the price text and button visibility every frame. Close loads a
 * random level, first resetting the selection to object 1 if the chosen one is locked.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Shop : MonoBehaviour {
  /// <summary>
  /// Highest index Right can reach; Update also hides button_right once the selection equals this
  /// value.
  /// </summary>
  public int player_object_qty = 5;

  /// <summary>
  /// Current selection, starting at 1; static so Statistic reads the same value.
  /// </summary>
  public static int player_object = 1;
  /// <summary>
  /// Object 1 starts owned and Start never loads it from PlayerPrefs, so it always counts as owned.
  /// </summary>
  public static int player_object_01 = 1;
  /// <summary>
  /// Owned flags: 1 means bought and 0 means locked; Start fills them from PlayerPrefs.
  /// </summary>
  public static int player_object_02;
  public static int player_object_03;
  public static int player_object_04;
  public static int player_object_05;
  public static int player_object_06;

  public int player_object_01_price = 40000;
  public int player_object_02_price = 60000;
  public int player_object_03_price = 75000;
  public int player_object_04_price = 90000;
  public int player_object_05_price = 120000;
  public int player_object_06_price = 160000;

  public GameObject button_next;
  public GameObject button_buy;
  public GameObject price;
  public GameObject button_right;
  public GameObject button_left;
  /// <summary>
  /// Set each frame by Check_Object for the current selection, then read by Update and Close.
  /// </summary>
  public bool locked;

  void Start() {
    Controller.can_play = false;
    price = GameObject.Find("Price");
    button_right = GameObject.Find("button_right");
    button_left = GameObject.Find("button_left");
    player_object = PlayerPrefs.GetInt("player_object");
    // GetInt gives 0 for a key that was never saved, so a first run falls back to object 1.
    if (player_object == 0) player_object = 1;
    player_object_02 = PlayerPrefs.GetInt("player_object_02");
    player_object_03 = PlayerPrefs.GetInt("player_object_03");
    player_object_04 = PlayerPrefs.GetInt("player_object_04");
    player_object_05 = PlayerPrefs.GetInt("player_object_05");
    player_object_06 = PlayerPrefs.GetInt("player_object_06");
  }

  public void Close() {
    // Only the static value is reset; the index Select_Changed saved to PlayerPrefs stays as it
    // was.
    if (locked) player_object = 1;
    GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
    GameObject.Find("Ads").SendMessage("Show", SendMessageOptions.DontRequireReceiver);
    // With int arguments the upper bound is excluded, so the level is 1 to 6 and exactly one load
    // below runs.
    Controller.level = Random.Range(1, 7);
    if (Controller.level == 1) Application.LoadLevel("Level_01");
    if (Controller.level == 2) Application.LoadLevel("Level_02");
    if (Controller.level == 3) Application.LoadLevel("Level_03");
    if (Controller.level == 4) Application.LoadLevel("Level_04");
    if (Controller.level == 5) Application.LoadLevel("Level_05");
    if (Controller.level == 6) Application.LoadLevel("Level_06");
  }

  /// <summary>
  /// Deducts the price, stores 1 under key and plays a sound; callers check funds first and set the
  /// matching static flag themselves.
  /// </summary>
  void Purchase(int price_value, string key) {
    Controller.money -= price_value;
    PlayerPrefs.SetInt(key, 1);
    GameObject.Find("Audio_Controller").SendMessage("Audio_Money", SendMessageOptions.DontRequireReceiver);
  }

  public void Buy() {
    // A branch runs only for the selected object when money is at least its price, e.g. buying
    // object 3 with 80000 leaves 5000.
    if (player_object == 2 && !(Controller.money < player_object_02_price)) {
      Purchase(player_object_02_price, "player_object_02");
      player_object_02 = 1;
    }
    if (player_object == 3 && !(Controller.money < player_object_03_price)) {
      Purchase(player_object_03_price, "player_object_03");
      player_object_03 = 1;
    }
    if (player_object == 4 && !(Controller.money < player_object_04_price)) {
      Purchase(player_object_04_price, "player_object_04");
      player_object_04 = 1;
    }
    if (player_object == 5 && !(Controller.money < player_object_05_price)) {
      Purchase(player_object_05_price, "player_object_05");
      player_object_05 = 1;
    }
    if (player_object == 6 && !(Controller.money < player_object_06_price)) {
      Purchase(player_object_06_price, "player_object_06");
      player_object_06 = 1;
    }
    // Money is saved, cast to int, even when nothing was bought.
    PlayerPrefs.SetInt("money", (int)Controller.money);
  }

  /// <summary>
  /// Saves the new index, then asks Player_Object_Update to refresh and plays a click.
  /// </summary>
  void Select_Changed() {
    PlayerPrefs.SetInt("player_object", player_object);
    GameObject.Find("Player_Object_Update").SendMessage("Player_Object_Update", SendMessageOptions.DontRequireReceiver);
    GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
  }

  public void Right() {
    // Stays between 1 and player_object_qty; Select_Changed runs even when already at the edge.
    if (player_object < player_object_qty) player_object++;
    Select_Changed();
  }

  public void Left() {
    if (player_object > 1) player_object--;
    Select_Changed();
  }

  /// <summary>
  /// Acts only when index is the selection: owned 1 unlocks, owned 0 locks and shows the price with
  /// no decimals, and any other value leaves locked unchanged.
  /// </summary>
  void Check_Object(int index, int owned, int price_value) {
    if (player_object != index) return;
    if (owned == 1) locked = false;
    if (owned == 0) {
      locked = true;
      price.GetComponent<Text>().text = price_value.ToString("f0");
    }
  }

  void Update() {
    Check_Object(1, player_object_01, player_object_01_price);
    Check_Object(2, player_object_02, player_object_02_price);
    Check_Object(3, player_object_03, player_object_03_price);
    Check_Object(4, player_object_04, player_object_04_price);
    Check_Object(5, player_object_05, player_object_05_price);
    Check_Object(6, player_object_06, player_object_06_price);
    button_right.SetActive(player_object < player_object_qty);
    button_left.SetActive(player_object > 1);
    button_buy.SetActive(locked);
    // Escape leaves the shop the same way as the close button.
    if (Input.GetKeyDown(KeyCode.Escape)) Close();
  }
}
