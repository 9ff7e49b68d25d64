using UnityEngine;
using System;
using System.Linq;
using biscuit.Utils;

public class PurchasePack : SingletonMonoBehaviour<PurchasePack> {
    /// <summary>
    /// Appends the pack's ids to the comma-separated "library" in PlayerPrefs, passes the same list
    /// to Merchant, then runs onComplete. An unknown product_id appends just a comma.
    /// </summary>
    public void purchaseProduct(string product_id, Action onComplete = null){
        string cards = get_cards(product_id);

        var datalib = PlayerPrefs.GetString("library");
        var datalib_new = datalib + ","+cards;
        PlayerPrefs.SetString("library", datalib_new);
        Merchant.SetOpenPackCards(cards);

        if(onComplete != null)
            onComplete();
        
        Debug.Log(cards);
    }


	/// <summary>
	/// Returns comma-separated card ids for a product; an unknown product_id returns an empty
	/// string.
	/// </summary>
	public string get_cards(string product_id){
		string cards = string.Empty;

		string deck01 = "61,61,63,63,64,65,66,67,69,70";//61 - 70
		string deck02 = "81,82,83,86,86,87,88,89,89,90";//81 - 90
		string deck03 = "71,71,72,73,74,75,76,79,80,80";//71 - 80
		string deck04 = "91,92,92,94,95,96,97,99,99,100";//91 - 100
		string deck05 = "101,101,101,101,101,101,101,101,101,101";//101 - 110
		string deck06 = "111,112,112,112,113,113,114,115,116,116";//111 - 120
		string deck07 = "122,123,124,124,125,127,128,129,129,130";//122 - 130
		string hero04 = "22,22,23,23,26,26,26,30,30,30";//22,23,26,30
		string earth = "131,132,133,134,135";//131 - 135
		string life = "151,151,154,154,155";//151 - 155
		string cmdn = "41,42,43,43,44,44,45,47,47,48";//41 - 48
		string food = "142,142,142,142,142";//142

		// 15 cards: 10 from group01, 3 from group02, 1 from group03, 1 from group04. Draws never
		// repeat a list position, but repeated ids weight the odds: 157 fills three of group03's
		// five slots, a 3 in 5 chance.
		if(product_id == "booster"){//mua luon
			// Spaces are removed before splitting so ids carry no padding.
			string[] group01 = ("22, 23, 26, 30, 41, 42, 43, 44, 45, 47, 48, 61, 63, 64, 65, 66, 67, 69, 70, 71, 72, 73, 74, 75, 76, 79, 80, 81, 82, 83, 86, 87, 88, 89, 90, 91, 92, 94, 95, 96, 97, 99, 100, 111, 112, 113, 114, 115, 116, 119, 122, 123, 124, 125, 127, 128, 129, 130, 131, 132, 133, 134, 135, 142, 151, 154, 155").Replace(" ", "").Split(',');
			string[] group02 = ("21, 29, 31, 32, 46, 49, 50, 62, 68, 77, 78, 84, 85, 93, 98, 117, 121, 126, 141").Replace(" ", "").Split(',');
			string[] group03 = ("40, 40, 157, 157, 157").Replace(" ", "").Split(',');
			string[] group04 = ("1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 15, 16, 17, 18, 19, 20").Replace(" ", "").Split(',');
			
			var g01_rand = array_rand(group01, 10);
			var g02_rand = array_rand(group02, 3);
			var g03_rand = array_rand(group03, 1);
			var g04_rand = array_rand(group04, 1);
			
			cards = string.Join(",", g01_rand) + ","; //10 thuong
			cards = cards + string.Join(",", g02_rand) + ",";//3 hiem
			cards = cards + g03_rand[0] + ",";//1 super rare
			cards = cards + g04_rand[0];//1 hero
		}
		else if(product_id == "deck01"){
			cards = "1,2," + deck01 + "," + hero04 + "," + earth + "," + life;
		}
		else if(product_id == "deck02"){
			cards = "3,4," + deck02 + "," + hero04 + "," + earth + "," + life;
		}
		else if(product_id == "deck03"){
			cards = "5,6," + deck03 + "," + hero04 + "," + earth + "," + life;
		}
		else if(product_id == "deck04"){
			cards = "7,8," + deck04 + "," + hero04 + "," + earth + "," + life;
		}
		else if(product_id == "deck05"){
			cards = "9,10," + deck05 + "," + hero04 + "," + earth + "," + life;
		}
		else if(product_id == "deck06"){
			cards = "11,12," + deck01 + "," + cmdn + "," + food + "," + life;
		}
		else if(product_id == "deck07"){
			cards = "13,14," + deck02 + "," + cmdn + "," + food + "," + life;
		}
		else if(product_id == "deck08"){
			cards = "15,16," + deck03 + "," + cmdn + "," + food + "," + life;
		}
		else if(product_id == "deck09"){
			cards = "17,18," + deck06 + "," + cmdn + "," + food + "," + life;
		}
		else if(product_id == "deck10"){
			cards = "19,20," + deck07 + "," + cmdn + "," + food + "," + life;
		}

		return cards;
	}

    /// <summary>
    /// Numbers 1–10 give one leading id plus a shared list, pairs sharing a deck list: 1 + 10 + 10
    /// + 5 + 5 = 31 ids. Any other number returns an empty string.
    /// </summary>
    public string getCardsByHero(int hero_number)
    {
        string cards = string.Empty;

        string deck01 = "61,61,63,63,64,65,66,67,69,70";//61 - 70
        string deck02 = "81,82,83,86,86,87,88,89,89,90";//81 - 90
        string deck03 = "71,71,72,73,74,75,76,79,80,80";//71 - 80
        string deck04 = "91,92,92,94,95,96,97,99,99,100";//91 - 100
        string deck05 = "101,101,101,101,101,101,101,101,101,101";//101 - 110
        string earth = "131,132,133,134,135";//131 - 135
        string life = "151,151,154,154,155";//151 - 155
        string hero04 = "22,22,23,23,26,26,26,30,30,30";//22,23,26,30

        if(hero_number == 1)
        {
            cards = string.Join(",", new string[]{"1",deck01,hero04,earth,life});
        }
        else if(hero_number == 2)
        {
            cards = string.Join(",", new string[]{"2",deck01,hero04,earth,life});
        }
        else if(hero_number == 3)
        {
            cards = string.Join(",", new string[]{"3",deck02,hero04,earth,life});
        }
        else if(hero_number == 4)
        {
            cards = string.Join(",", new string[]{"4",deck02,hero04,earth,life});
        }
        else if(hero_number == 5)
        {
            cards = string.Join(",", new string[]{"5",deck03,hero04,earth,life});
        }
        else if(hero_number == 6)
        {
            cards = string.Join(",", new string[]{"6",deck03,hero04,earth,life});
        }
        else if(hero_number == 7)
        {
            cards = string.Join(",", new string[]{"7",deck04,hero04,earth,life});
        }
        else if(hero_number == 8)
        {
            cards = string.Join(",", new string[]{"8",deck04,hero04,earth,life});
        }
        else if(hero_number == 9)
        {
            cards = string.Join(",", new string[]{"9",deck05,hero04,earth,life});
        }
        else if(hero_number == 10)
        {
            cards = string.Join(",", new string[]{"10",deck05,hero04,earth,life});
        }

        return cards;
    }

    /// <summary>
    /// Shuffles by sorting on fresh Guid keys and keeps the first length entries; a length above
    /// arr's size returns the whole array shuffled.
    /// </summary>
    private string[] array_rand(string[] arr, int length) {
        string[] stringArray = arr.OrderBy(n => Guid.NewGuid()).Take(length).ToArray<string>();

        return stringArray;
    }
}
