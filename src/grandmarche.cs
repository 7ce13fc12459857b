/*
 * Keeps a small shared market: five slots of items for sale and five slots of money waiting for
 * sellers, reachable by other code through BANK.gm. On the server, or when not connected, Start
 * loads every slot from PlayerPrefs and Save writes it back. Each frame the server sends all 25
 * slot fields to the other peers through ShareStats, which overwrites their copies, so clients
 * only mirror what the server holds. AddItemSell and AddCash place a new entry in the first free
 * slot.
 */
using UnityEngine;


/// <summary>
/// One listing: the item name, its asking price and the seller's name. AddItemSell treats an empty
/// item name as a free slot.
/// </summary>
[System.Serializable]
public class SellItem{
	public string item;
	public int price;
	public string seller;
	
	public SellItem(string nom, int price2, string seller2){
		this.item = nom;
		this.price = price2;
		this.seller = seller2;}
	}
/// <summary>
/// Money owed to a seller after a sale. An empty owner marks the slot as free for AddCash.
/// </summary>
[System.Serializable]
public class CashItem{
	public int amount;
	public string owner;
	
	public CashItem(int nb, string who){
		this.amount = nb;
		this.owner = who;
	}
	
}
//THIS IS THE BIG MARKET SCRIPT.

[System.Serializable]
public class grandmarche : MonoBehaviour {
	public SellItem item1;
	public SellItem item2;
	public SellItem item3;
	public SellItem item4;
	public SellItem item5;
	
	public CashItem cash1;
	public CashItem cash2;
	public CashItem cash3;
	public CashItem cash4;
	public CashItem cash5;
	
	public CashItem sampleCash;
	public SellItem sampleItem;
	// Use this for initialization
	public virtual void Start () {
	// Registered before the server check, so clients can reach the market through BANK too.
	BANK.gm = this;
	sampleCash = new CashItem(0, string.Empty);
	sampleItem = new SellItem(string.Empty, 0, string.Empty);
	// Only the server or an offline game reads saved slots; a client gets its values from
	// ShareStats instead. Each slot is written field by field, so item1 to item5 and cash1 to
	// cash5 must already hold objects here. Unity's PlayerPrefs returns an empty string or zero
	// for a missing key, so a first run starts with all slots free.
	if(Network.isServer || !BANK.isConnected()){
	item1.item = PlayerPrefs.GetString("i1i");
	item1.price = PlayerPrefs.GetInt("i1p");
	item1.seller = PlayerPrefs.GetString("i1s");
	cash1.amount = PlayerPrefs.GetInt("c1a");
	cash1.owner = PlayerPrefs.GetString("c1o");
	
	item2.item = PlayerPrefs.GetString("i2i");
	item2.price = PlayerPrefs.GetInt("i2p");
	item2.seller = PlayerPrefs.GetString("i2s");
	cash2.amount = PlayerPrefs.GetInt("c2a");
	cash2.owner = PlayerPrefs.GetString("c2o");
	
	item3.item = PlayerPrefs.GetString("i3i");
	item3.price = PlayerPrefs.GetInt("i3p");
	item3.seller = PlayerPrefs.GetString("i3s");
	cash3.amount = PlayerPrefs.GetInt("c3a");
	cash3.owner = PlayerPrefs.GetString("c3o");
	
	item4.item = PlayerPrefs.GetString("i4i");
	item4.price = PlayerPrefs.GetInt("i4p");
	item4.seller = PlayerPrefs.GetString("i4s");
	cash4.amount = PlayerPrefs.GetInt("c4a");
	cash4.owner = PlayerPrefs.GetString("c4o");
	
	item5.item = PlayerPrefs.GetString("i5i");
	item5.price = PlayerPrefs.GetInt("i5p");
	item5.seller = PlayerPrefs.GetString("i5s");
	cash5.amount = PlayerPrefs.GetInt("c5a");
	cash5.owner = PlayerPrefs.GetString("c5o");}
		
	}
	public virtual void Save(){
		PlayerPrefs.SetString("i1i", item1.item);
	PlayerPrefs.SetInt("i1p", item1.price);
	PlayerPrefs.SetString("i1s", item1.seller);
	PlayerPrefs.SetInt("c1a", cash1.amount);
	PlayerPrefs.SetString("c1o", cash1.owner);
	
	PlayerPrefs.SetString("i2i", item2.item);
	PlayerPrefs.SetInt("i2p", item2.price);
	PlayerPrefs.SetString("i2s", item2.seller);
	PlayerPrefs.SetInt("c2a", cash2.amount);
	PlayerPrefs.SetString("c2o", cash2.owner);
	
	PlayerPrefs.SetString("i3i", item3.item);
	PlayerPrefs.SetInt("i3p", item3.price);
	PlayerPrefs.SetString("i3s", item3.seller);
	PlayerPrefs.SetInt("c3a", cash3.amount);
	PlayerPrefs.SetString("c3o", cash3.owner);
	
	PlayerPrefs.SetString("i4i", item4.item);
	PlayerPrefs.SetInt("i4p", item4.price);
	PlayerPrefs.SetString("i4s", item4.seller);
	PlayerPrefs.SetInt("c4a", cash4.amount);
	PlayerPrefs.SetString("c4o", cash4.owner);
	
	PlayerPrefs.SetString("i5i", item5.item);
	PlayerPrefs.SetInt("i5p", item5.price);
	PlayerPrefs.SetString("i5s", item5.seller);
	PlayerPrefs.SetInt("c5a", cash5.amount);
	PlayerPrefs.SetString("c5o", cash5.owner);
	}
	// Update is called once per frame
	public virtual void Update () {
	
		if(Network.isServer || !BANK.isConnected()){
		// Saving happens only on Escape or the middle mouse button, not every frame.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(2)){Save();}
		// The argument order here must match the ShareStats parameters exactly: item, price,
		// seller, cash amount, cash owner, repeated for slots one to five.
		if(Network.isServer){networkView.RPC("ShareStats", RPCMode.Others, /*item ONE*/item1.item, item1.price, item1.seller, cash1.amount, cash1.owner, 
			/*item TWO*/item2.item, item2.price, item2.seller, cash2.amount, cash2.owner, 
			/*item THREE*/item3.item, item3.price, item3.seller, cash3.amount, cash3.owner, 
			/*item FOUR*/item4.item, item4.price, item4.seller, cash4.amount, cash4.owner, 
			/*item FIVE*/item5.item, item5.price, item5.seller, cash5.amount, cash5.owner);}}
	}
	/// <summary>
	/// Fills the first slot whose owner is exactly an empty string. For example, with cash1 and
	/// cash2 owned, the payment goes into cash3. When all five are taken, the payment is not stored
	/// and three red warnings are shown instead.
	/// </summary>
	public virtual void AddCash(int am, string ow){
		CashItem wat = new CashItem(am, ow);
		
		if(cash1.owner == string.Empty){cash1 = wat;return;}
		if(cash2.owner == string.Empty){cash2 = wat;return;}
		if(cash3.owner == string.Empty){cash3 = wat;return;}
		if(cash4.owner == string.Empty){cash4 = wat;return;}
		if(cash5.owner == string.Empty){cash5 = wat;return;}
		else{BANK.barreobj.Message("!!!MARKET CAPACITY OVERLOADED!!!", Color.red);BANK.barreobj.Message("SOME SOLD ITEMS MAY NOT GIVE", Color.red);BANK.barreobj.Message("MONEY TO THE OWNER!", Color.red);}
		}
	/// <summary>
	/// Same first-free-slot search as AddCash, keyed on an empty item name. When all five slots are
	/// full, the listing is not stored and two red warnings are shown.
	/// </summary>
	public virtual void AddItemSell(string item, int price, string ven){
		SellItem wat = new SellItem(item, price, ven);
		
		if(item1.item == string.Empty){item1 = wat;return;}
		if(item2.item == string.Empty){item2 = wat;return;}
		if(item3.item == string.Empty){item3 = wat;return;}
		if(item4.item == string.Empty){item4 = wat;return;}
		if(item5.item == string.Empty){item5 = wat;return;}
		else{BANK.barreobj.Message("!!!MARKET CAPACITY OVERLOADED!!!", Color.red);BANK.barreobj.Message("ANY ITEM PUT FOR SALE MAY BE DELETED!", Color.red);}
		}
		


	/// <summary>
	/// Runs on the receiving peers and overwrites all ten slot objects field by field, so any local
	/// change made with AddItemSell or AddCash is replaced by the server's values.
	/// </summary>
	[RPC]
public virtual void ShareStats(string i1i,int i1p,string i1s,int c1a,string c1o,string i2i,int i2p,string i2s,int c2a,string c2o,string i3i,int i3p,string i3s,int c3a,string c3o,string i4i,int i4p,string i4s,int c4a,string c4o,string i5i,int i5p,string i5s,int c5a,string c5o)
{
	this.item1.item = i1i;
	this.item1.price = i1p;
	this.item1.seller = i1s;
	this.cash1.amount = c1a;
	this.cash1.owner = c1o;
	
	this.item2.item = i2i;
	this.item2.price = i2p;
	this.item2.seller = i2s;
	this.cash2.amount = c2a;
	this.cash2.owner = c2o;

	this.item3.item = i3i;
	this.item3.price = i3p;
	this.item3.seller = i3s;
	this.cash3.amount = c3a;
	this.cash3.owner = c3o;

	this.item4.item = i4i;
	this.item4.price = i4p;
	this.item4.seller = i4s;
	this.cash4.amount = c4a;
	this.cash4.owner = c4o;

	this.item5.item = i5i;
	this.item5.price = i5p;
	this.item5.seller = i5s;
	this.cash5.amount = c5a;
	this.cash5.owner = c5o;
			
				}
public virtual void Main(){}
}
