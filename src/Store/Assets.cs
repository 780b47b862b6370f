/*
 * Defines the in-app store catalog that the store library receives through IStoreAssets: one coin
 * currency, three coin packs bought through the market, a remove-ads good, fifteen jerseys and
 * fifteen star players, each of the last three kinds built as a LifetimeVG. Three static
 * dictionaries come first: enum to item id, enum to market product id, and item id to product id.
 * Every store object below gets its ids by looking them up in the first two dictionaries. Static
 * field initializers run in textual order, so the dictionaries must stay above the fields that
 * read them. The Get methods return the shared static instances in arrays for the library to read.
 */
using System.Collections.Generic;
using Soomla.Store;

namespace Store
{
	/// <summary>
	/// All catalog data is static, so every instance of this class returns the same item objects.
	/// </summary>
	public class Assets: IStoreAssets
	{
		/// <summary>
		/// Prefix for jersey item ids. It is declared before ItemList because a later declaration
		/// would still be null when ItemList is built, and concatenating null gives only the
		/// digits, such as "1" instead of "jersey1".
		/// </summary>
		public static string jerseyPrefix = "jersey";
		/// <summary>
		/// Prefix for star player item ids. The two digits appended in ItemList are the tier and
		/// then the kind, so STARPLAYERICE2 gets "starplayers_22" (tier 2, ice being kind 2 after
		/// flash 1) and STARPLAYERSHIELD3 gets "starplayers_35".
		/// </summary>
		public static string starPlayerPrefix = "starplayers_";
		/// <summary>
		/// Maps each asset enum to its store item id. The coin packs and remove-ads reuse their
		/// market product strings as item ids, while jerseys and star players get prefixed ids. The
		/// collection initializer calls Add, so a repeated key throws during type initialization. A
		/// value used twice would also break itemIdToProductID, which uses these values as keys.
		/// </summary>
		public static Dictionary<ASSETTYPES,string> ItemList= new Dictionary<ASSETTYPES, string>{
			{ASSETTYPES.COINS, "coins"},
			{ASSETTYPES.COINS250, "omp.iap.cp01"},
			{ASSETTYPES.COINS600, "omp.iap.cp02"},
			{ASSETTYPES.COINS1200, "omp.iap.cp03"},

			{ASSETTYPES.REMOVEADS, "omp.iap.removead"},

			{ASSETTYPES.JERSEYTYPE1, jerseyPrefix+"1"},
			{ASSETTYPES.JERSEYTYPE2, jerseyPrefix+"2"},
			{ASSETTYPES.JERSEYTYPE3, jerseyPrefix+"3"},
			{ASSETTYPES.JERSEYTYPE4, jerseyPrefix+"4"},
			{ASSETTYPES.JERSEYTYPE5, jerseyPrefix+"5"},
			{ASSETTYPES.JERSEYTYPE6, jerseyPrefix+"6"},
			{ASSETTYPES.JERSEYTYPE7, jerseyPrefix+"7"},
			{ASSETTYPES.JERSEYTYPE8, jerseyPrefix+"8"},
			{ASSETTYPES.JERSEYTYPE9, jerseyPrefix+"9"},
			{ASSETTYPES.JERSEYTYPE10, jerseyPrefix+"10"},
			{ASSETTYPES.JERSEYTYPE11, jerseyPrefix+"11"},
			{ASSETTYPES.JERSEYTYPE12, jerseyPrefix+"12"},
			{ASSETTYPES.JERSEYTYPE13, jerseyPrefix+"13"},
			{ASSETTYPES.JERSEYTYPE14, jerseyPrefix+"14"},
			{ASSETTYPES.JERSEYTYPE15, jerseyPrefix+"15"},

			{ASSETTYPES.STARPLAYERFLASH1, starPlayerPrefix+"11"},
			{ASSETTYPES.STARPLAYERFLASH2, starPlayerPrefix+"21"},
			{ASSETTYPES.STARPLAYERFLASH3, starPlayerPrefix+"31"},
			{ASSETTYPES.STARPLAYERICE1, starPlayerPrefix+"12"},
			{ASSETTYPES.STARPLAYERICE2, starPlayerPrefix+"22"},
			{ASSETTYPES.STARPLAYERICE3, starPlayerPrefix+"32"},
			{ASSETTYPES.STARPLAYERBALOON1, starPlayerPrefix+"13"},
			{ASSETTYPES.STARPLAYERBALOON2, starPlayerPrefix+"23"},
			{ASSETTYPES.STARPLAYERBALOON3, starPlayerPrefix+"33"},
			{ASSETTYPES.STARPLAYERRUBBER1, starPlayerPrefix+"14"},
			{ASSETTYPES.STARPLAYERRUBBER2, starPlayerPrefix+"24"},
			{ASSETTYPES.STARPLAYERRUBBER3, starPlayerPrefix+"34"},
			{ASSETTYPES.STARPLAYERSHIELD1, starPlayerPrefix+"15"},
			{ASSETTYPES.STARPLAYERSHIELD2, starPlayerPrefix+"25"},
			{ASSETTYPES.STARPLAYERSHIELD3, starPlayerPrefix+"35"}
		};

		/// <summary>
		/// Maps each product enum to the market product id used for a real-money purchase. The coin
		/// currency itself has no entry here. Star player numbers run tier by tier, as (tier - 1) *
		/// 5 + kind, so STARPLAYERICE2 is (2 - 1) * 5 + 2 = 7, giving "omp.iap.sp07". Jersey
		/// numbers are padded to two digits.
		/// </summary>
		public static Dictionary<PRODUCTID, string> ProductIDs = new Dictionary<PRODUCTID, string>{
			{PRODUCTID.COINS250, "omp.iap.cp01"},
			{PRODUCTID.COINS600,"omp.iap.cp02"},
			{PRODUCTID.COINS1200,"omp.iap.cp03"},

			{PRODUCTID.REMOVEADS,"omp.iap.removead"},

			{PRODUCTID.JERSEYTYPE1, "omp.iap.jer01"},
			{PRODUCTID.JERSEYTYPE2,"omp.iap.jer02"},
			{PRODUCTID.JERSEYTYPE3, "omp.iap.jer03"},
			{PRODUCTID.JERSEYTYPE4, "omp.iap.jer04"},
			{PRODUCTID.JERSEYTYPE5, "omp.iap.jer05"},
			{PRODUCTID.JERSEYTYPE6, "omp.iap.jer06"},
			{PRODUCTID.JERSEYTYPE7,"omp.iap.jer07"},
			{PRODUCTID.JERSEYTYPE8, "omp.iap.jer08"},
			{PRODUCTID.JERSEYTYPE9, "omp.iap.jer09"},
			{PRODUCTID.JERSEYTYPE10, "omp.iap.jer10"},
			{PRODUCTID.JERSEYTYPE11, "omp.iap.jer11"},
			{PRODUCTID.JERSEYTYPE12,"omp.iap.jer12"},
			{PRODUCTID.JERSEYTYPE13, "omp.iap.jer13"},
			{PRODUCTID.JERSEYTYPE14, "omp.iap.jer14"},
			{PRODUCTID.JERSEYTYPE15, "omp.iap.jer15"},

			{PRODUCTID.STARPLAYERFLASH1,"omp.iap.sp01"},
			{PRODUCTID.STARPLAYERFLASH2,"omp.iap.sp06"},
			{PRODUCTID.STARPLAYERFLASH3,"omp.iap.sp11"},
			{PRODUCTID.STARPLAYERICE1, "omp.iap.sp02"},
			{PRODUCTID.STARPLAYERICE2, "omp.iap.sp07"},
			{PRODUCTID.STARPLAYERICE3, "omp.iap.sp12"},
			{PRODUCTID.STARPLAYERBALOON1,"omp.iap.sp03"},
			{PRODUCTID.STARPLAYERBALOON2, "omp.iap.sp08"},
			{PRODUCTID.STARPLAYERBALOON3, "omp.iap.sp13"},
			{PRODUCTID.STARPLAYERRUBBER1, "omp.iap.sp04"},
			{PRODUCTID.STARPLAYERRUBBER2, "omp.iap.sp09"},
			{PRODUCTID.STARPLAYERRUBBER3, "omp.iap.sp14"},
			{PRODUCTID.STARPLAYERSHIELD1,"omp.iap.sp05"},
			{PRODUCTID.STARPLAYERSHIELD2, "omp.iap.sp10"},
			{PRODUCTID.STARPLAYERSHIELD3, "omp.iap.sp15"}
		};

		/// <summary>
		/// Reverse lookup from item id to market product id, built by reading both dictionaries
		/// above, so it must be declared after them. An enum key missing from either dictionary
		/// would throw KeyNotFoundException while the class initializes. For the coin packs and
		/// remove-ads the key and value are the same string, so "omp.iap.cp01" maps to itself,
		/// while "jersey7" maps to "omp.iap.jer07".
		/// </summary>
		public static Dictionary<string, string> itemIdToProductID=new Dictionary<string, string>{
			{ItemList[ASSETTYPES.COINS250],ProductIDs[PRODUCTID.COINS250]},
			{ItemList[ASSETTYPES.COINS600],ProductIDs[PRODUCTID.COINS600]},
			{ItemList[ASSETTYPES.COINS1200],ProductIDs[PRODUCTID.COINS1200]},

			{ItemList[ASSETTYPES.REMOVEADS],ProductIDs[PRODUCTID.REMOVEADS]},

			{ItemList[ASSETTYPES.JERSEYTYPE1], ProductIDs[PRODUCTID.JERSEYTYPE1]},
			{ItemList[ASSETTYPES.JERSEYTYPE2],ProductIDs[PRODUCTID.JERSEYTYPE2]},
			{ItemList[ASSETTYPES.JERSEYTYPE3], ProductIDs[PRODUCTID.JERSEYTYPE3]},
			{ItemList[ASSETTYPES.JERSEYTYPE4], ProductIDs[PRODUCTID.JERSEYTYPE4]},
			{ItemList[ASSETTYPES.JERSEYTYPE5], ProductIDs[PRODUCTID.JERSEYTYPE5]},
			{ItemList[ASSETTYPES.JERSEYTYPE6], ProductIDs[PRODUCTID.JERSEYTYPE6]},
			{ItemList[ASSETTYPES.JERSEYTYPE7],ProductIDs[PRODUCTID.JERSEYTYPE7]},
			{ItemList[ASSETTYPES.JERSEYTYPE8], ProductIDs[PRODUCTID.JERSEYTYPE8]},
			{ItemList[ASSETTYPES.JERSEYTYPE9], ProductIDs[PRODUCTID.JERSEYTYPE9]},
			{ItemList[ASSETTYPES.JERSEYTYPE10], ProductIDs[PRODUCTID.JERSEYTYPE10]},
			{ItemList[ASSETTYPES.JERSEYTYPE11], ProductIDs[PRODUCTID.JERSEYTYPE11]},
			{ItemList[ASSETTYPES.JERSEYTYPE12],ProductIDs[PRODUCTID.JERSEYTYPE12]},
			{ItemList[ASSETTYPES.JERSEYTYPE13], ProductIDs[PRODUCTID.JERSEYTYPE13]},
			{ItemList[ASSETTYPES.JERSEYTYPE14], ProductIDs[PRODUCTID.JERSEYTYPE14]},
			{ItemList[ASSETTYPES.JERSEYTYPE15], ProductIDs[PRODUCTID.JERSEYTYPE15]},

			{ItemList[ASSETTYPES.STARPLAYERFLASH1],ProductIDs[PRODUCTID.STARPLAYERFLASH1]},
			{ItemList[ASSETTYPES.STARPLAYERFLASH2],ProductIDs[PRODUCTID.STARPLAYERFLASH2]},
			{ItemList[ASSETTYPES.STARPLAYERFLASH3],ProductIDs[PRODUCTID.STARPLAYERFLASH3]},
			{ItemList[ASSETTYPES.STARPLAYERICE1], ProductIDs[PRODUCTID.STARPLAYERICE1]},
			{ItemList[ASSETTYPES.STARPLAYERICE2], ProductIDs[PRODUCTID.STARPLAYERICE2]},
			{ItemList[ASSETTYPES.STARPLAYERICE3], ProductIDs[PRODUCTID.STARPLAYERICE3]},
			{ItemList[ASSETTYPES.STARPLAYERBALOON1],ProductIDs[PRODUCTID.STARPLAYERBALOON1]},
			{ItemList[ASSETTYPES.STARPLAYERBALOON2], ProductIDs[PRODUCTID.STARPLAYERBALOON2]},
			{ItemList[ASSETTYPES.STARPLAYERBALOON3], ProductIDs[PRODUCTID.STARPLAYERBALOON3]},
			{ItemList[ASSETTYPES.STARPLAYERRUBBER1], ProductIDs[PRODUCTID.STARPLAYERRUBBER1]},
			{ItemList[ASSETTYPES.STARPLAYERRUBBER2], ProductIDs[PRODUCTID.STARPLAYERRUBBER2]},
			{ItemList[ASSETTYPES.STARPLAYERRUBBER3], ProductIDs[PRODUCTID.STARPLAYERRUBBER3]},
			{ItemList[ASSETTYPES.STARPLAYERSHIELD1],ProductIDs[PRODUCTID.STARPLAYERSHIELD1]},
			{ItemList[ASSETTYPES.STARPLAYERSHIELD2], ProductIDs[PRODUCTID.STARPLAYERSHIELD2]},
			{ItemList[ASSETTYPES.STARPLAYERSHIELD3], ProductIDs[PRODUCTID.STARPLAYERSHIELD3]}
		};

		// Virtual Currency Packs
		public static 	VirtualCurrency COINS = new VirtualCurrency (
			"Coins",			
			string.Empty,									// description
			ItemList[ASSETTYPES.COINS]										// item id
		);
	
		/// <summary>
		/// The fifth argument links this pack to the currency by item id, so it must equal the
		/// COINS item id "coins". A purchase at the 0.99 market price credits 250 of that currency.
		/// </summary>
		public static VirtualCurrencyPack TWOHUNDREDFIFTY_PACK = new VirtualCurrencyPack (
			"250 Coins",										// name
			"You get 250 coins",									// description
			ItemList[ASSETTYPES.COINS250],										// item id
			250,											// number of currencies in the pack
			ItemList[ASSETTYPES.COINS],												// the currency associated with this pack
			new PurchaseWithMarket(ProductIDs[PRODUCTID.COINS250], .99)); // enabling Android Market purchase

		/// <summary>
		/// Same shape as the 250 pack: 600 coins for a market price of 1.99, with both ids taken
		/// from the COINS600 entries.
		/// </summary>
		public static 	VirtualCurrencyPack SIXHUNDRED_PACK = new VirtualCurrencyPack (
			"600 Coins",										// name
			"You get 600 coins",									// description
			ItemList[ASSETTYPES.COINS600],										// item id
			600,											// number of currencies in the pack
			ItemList[ASSETTYPES.COINS],												// the currency associated with this pack
			new PurchaseWithMarket(ProductIDs[PRODUCTID.COINS600], 1.99));	// enabling Android Market purchase

		/// <summary>
		/// The largest pack, 1200 coins at 2.99. Like the other two packs, it reaches the library
		/// only through GetCurrencyPacks.
		/// </summary>
		public static VirtualCurrencyPack TWELVEHUNDRED_PACK = new VirtualCurrencyPack(
			"1200 Coins",										// name
			"You get 1200 coins",									// description
			ItemList[ASSETTYPES.COINS1200],										// item id
			1200,											// number of currencies in the pack
			ItemList[ASSETTYPES.COINS],												// the currency associated with this pack
			new PurchaseWithMarket(ProductIDs[PRODUCTID.COINS1200], 2.99)); // enabling Android Market purchase

		/// <summary>
		/// Declared as VirtualGood but built as a LifetimeVG, the same type as the jerseys and star
		/// players. Its item id and its market product id are the same string.
		/// </summary>
		public static VirtualGood REMOVEADS = new LifetimeVG (
			"RemoveAds",					// name
			string.Empty,		// description
			ItemList[ASSETTYPES.REMOVEADS],								// item id
			new PurchaseWithMarket(ProductIDs[PRODUCTID.REMOVEADS], 1.99));	// the way this virtual good is purchased

		// jerseys
		public static	VirtualGood JERSEY1= new LifetimeVG(
			"JerseyType1", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE1],.99));

		/// <summary>
		/// Jerseys 2 through 15 repeat JERSEY1 and change only the number n: the name "JerseyType"
		/// plus n, the item id "jersey" plus n, and a market product with n padded to two digits,
		/// all at 0.99.
		/// </summary>
		public static	VirtualGood JERSEY2= new LifetimeVG(
			"JerseyType2", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE2],.99));

		public static	VirtualGood JERSEY3= new LifetimeVG(
			"JerseyType3", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE3],.99));

		public static	VirtualGood JERSEY4= new LifetimeVG(
			"JerseyType4", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE4],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE4],.99));

		public static	VirtualGood JERSEY5= new LifetimeVG(
			"JerseyType5", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE5],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE5],.99));

		public static	VirtualGood JERSEY6= new LifetimeVG(
			"JerseyType6", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE6],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE6],.99));

		public static	VirtualGood JERSEY7= new LifetimeVG(
			"JerseyType7", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE7],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE7],.99));

		public static	VirtualGood JERSEY8= new LifetimeVG(
			"JerseyType8", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE8],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE8],.99));

		public static	VirtualGood JERSEY9= new LifetimeVG(
			"JerseyType9", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE9],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE9],.99));

		public static	VirtualGood JERSEY10= new LifetimeVG(
			"JerseyType10", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE10],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE10],.99));

		public static	VirtualGood JERSEY11= new LifetimeVG(
			"JerseyType11", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE11],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE11],.99));

		public static	VirtualGood JERSEY12= new LifetimeVG(
			"JerseyType12", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE12],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE12],.99));

		public static	VirtualGood JERSEY13= new LifetimeVG(
			"JerseyType13", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE13],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE13],.99));

		public static	VirtualGood JERSEY14= new LifetimeVG(
			"JerseyType14", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE14],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE14],.99));

		/// <summary>
		/// JERSEY15 is the last jersey, and GetGoods lists it directly before the first star
		/// player.
		/// </summary>
		public static	VirtualGood JERSEY15= new LifetimeVG(
			"JerseyType15", //name
			string.Empty,
			ItemList[ASSETTYPES.JERSEYTYPE15],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.JERSEYTYPE15],.99));

		// star players
		public static VirtualGood STARPLAYERFLASH1 = new LifetimeVG(
			"FLASH1",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERFLASH1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERFLASH1],.99));

		/// <summary>
		/// Tiers 2 and 3 of each kind keep the 0.99 price, and only the ids differ. FLASH2 follows
		/// the tier-kind digits of ItemList and the tier-by-tier numbering of ProductIDs, giving
		/// "starplayers_21" and "omp.iap.sp06".
		/// </summary>
		public static VirtualGood STARPLAYERFLASH2 = new LifetimeVG(
			"FLASH2",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERFLASH2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERFLASH2],.99));

		public static VirtualGood STARPLAYERFLASH3 = new LifetimeVG(
			"FLASH3",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERFLASH3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERFLASH3],.99));

		/// <summary>
		/// Ice is kind 2, so its tier-1 ids are "starplayers_12" and "omp.iap.sp02", directly after
		/// flash in both numberings.
		/// </summary>
		public static VirtualGood STARPLAYERICE1 = new LifetimeVG(
			"ICE1",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERICE1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERICE1],.99));

		public static VirtualGood STARPLAYERICE2 = new LifetimeVG(
			"ICE2",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERICE2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERICE2],.99));

		public static VirtualGood STARPLAYERICE3 = new LifetimeVG(
			"ICE3",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERICE3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERICE3],.99));

		/// <summary>
		/// The kind number 3 here fixes both ids: "starplayers_13" for the item and "omp.iap.sp03"
		/// for the market product.
		/// </summary>
		public static VirtualGood STARPLAYERBALOON1 = new LifetimeVG(
			"BALOON1",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERBALOON1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERBALOON1],.99));

		public static VirtualGood STARPLAYERBALOON2 = new LifetimeVG(
			"BALOON2",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERBALOON2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERBALOON2],.99));

		public static VirtualGood STARPLAYERBALOON3 = new LifetimeVG(
			"BALOON3",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERBALOON3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERBALOON3],.99));

		public static VirtualGood STARPLAYERRUBBER1 = new LifetimeVG(
			"RUBBER1",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERRUBBER1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERRUBBER1],.99));

		public static VirtualGood STARPLAYERRUBBER2 = new LifetimeVG(
			"RUBBER2",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERRUBBER2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERRUBBER2],.99));

		public static VirtualGood STARPLAYERRUBBER3 = new LifetimeVG(
			"RUBBER3",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERRUBBER3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERRUBBER3],.99));

		/// <summary>
		/// Shield is kind 5, the highest, so its tier-1 product number 5 is the last before tier 2
		/// starts again at FLASH2 with 6.
		/// </summary>
		public static VirtualGood STARPLAYERSHIELD1 = new LifetimeVG(
			"SHIELD1",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERSHIELD1],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERSHIELD1],.99));

		public static VirtualGood STARPLAYERSHIELD2 = new LifetimeVG(
			"SHIELD2",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERSHIELD2],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERSHIELD2],.99));

		/// <summary>
		/// The last product in both numberings: tier 3, kind 5, giving "starplayers_35" and (3 - 1)
		/// * 5 + 5 = 15, so "omp.iap.sp15".
		/// </summary>
		public static VirtualGood STARPLAYERSHIELD3 = new LifetimeVG(
			"SHIELD3",
			string.Empty,
			ItemList[ASSETTYPES.STARPLAYERSHIELD3],
			new PurchaseWithMarket(ProductIDs[PRODUCTID.STARPLAYERSHIELD3],.99));

		/// <summary>
		/// The catalog version passed to the store library.
		/// </summary>
		public int GetVersion ()
		{
			// A constant, so it does not change on its own when the items above are added, removed
			// or repriced.
			return 5;
		}

		/// <summary>
		/// Returns the single coin currency. The three packs credit it by matching its item id, not
		/// by holding a reference to it.
		/// </summary>
		public VirtualCurrency[] GetCurrencies ()
		{
			// A new array on each call, holding the one shared COINS instance.
			return new VirtualCurrency[]{COINS};
		}

		//VIRTUAL GOODS
		public VirtualGood[] GetGoods ()
		{
			// Every good offered by the store, in a new array on each call. The star players are
			// ordered tier by tier here (all tier-1 kinds, then tier 2, then tier 3), unlike their
			// field order, which groups them by kind. A good declared above but left out of this
			// array is not given to the library by this method.
			return new VirtualGood[]{
				//ads
				REMOVEADS,
				//products jersey
				JERSEY1,
				JERSEY2,
				JERSEY3,
				JERSEY4,
				JERSEY5,
				JERSEY6,
				JERSEY7,
				JERSEY8,
				JERSEY9,
				JERSEY10,
				JERSEY11,
				JERSEY12,
				JERSEY13,
				JERSEY14,
				JERSEY15,
				//star players
				STARPLAYERFLASH1,
				STARPLAYERICE1,
				STARPLAYERBALOON1,
				STARPLAYERRUBBER1,
				STARPLAYERSHIELD1,
				STARPLAYERFLASH2,
				STARPLAYERICE2,
				STARPLAYERBALOON2,
				STARPLAYERRUBBER2,
				STARPLAYERSHIELD2,
				STARPLAYERFLASH3,
				STARPLAYERICE3,
				STARPLAYERBALOON3,
				STARPLAYERRUBBER3,
				STARPLAYERSHIELD3
			};
		}

		// CURRENCY PACKS
		public VirtualCurrencyPack[] GetCurrencyPacks ()
		{
			// The three coin packs, smallest first. The currency they credit is returned
			// separately by GetCurrencies.
			return new VirtualCurrencyPack[]{
				//coins
				TWOHUNDREDFIFTY_PACK,
				SIXHUNDRED_PACK,
				TWELVEHUNDRED_PACK};
		}

		//CATEGORIES
		public VirtualCategory[] GetCategories ()
		{
			// An empty array, so no goods are grouped into categories.
			return new VirtualCategory[]{
				
			};
		}
	}
}
