using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the buy and sell orders fetched from the server. About once a minute of play time, it
/// matches sell orders past their end time against buy orders for the same card, then expires the
/// orders that are left.
/// </summary>
public class Bid : MonoBehaviour
{
    public List<Orderer> listBuyer = new List<Orderer>();
    public List<Orderer> listSeller = new List<Orderer>();

    /// <summary>
    /// Seconds of frame time gathered since the last matching pass. It goes back to 0 after each
    /// pass.
    /// </summary>
    float countTime = 0;

    /// <summary>
    /// Server date moved forward locally by countTime, so timeEnd is compared with server time
    /// rather than device time.
    /// </summary>
    private System.DateTime sysDate;

    private static Bid _instance;

    public static Bid Instance
    {
        get
        {
            // Looked up once by the object named "Bid". If no such object exists, Find returns
            // null and GetComponent throws.
            if (_instance == null)
            {
                GameObject obj = GameObject.Find("Bid");
                _instance = obj.GetComponent<Bid>();
            }
            return _instance;
        }
    }

    void Start()
    {
        StartCoroutine(GetSysDate());
        StartCoroutine(GetOrderCommand());
    }

    // Update is called once per frame
    void Update()
    {
        countTime += Time.deltaTime;

        // Truncate gives 60 for any countTime in [60,61), so a pass starts as soon as a full
        // minute has passed.
        if (Math.Truncate(countTime) > 0 && Math.Truncate(countTime) % 60 == 0)
        {
            // Added before the reset so the whole interval counts, e.g. 60.02 seconds.
            sysDate = sysDate.AddSeconds(countTime);
            countTime = 0;
            StartCoroutine(ExecuteTransaction());
        }
    }

    IEnumerator GetSysDate()
    {
        string formData = GameManager.GetFormData();
        formData += "action=GetDate\n";

        string postUrl = GameManager.url + "/auction.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));

        HeaderMenu.DisplayServerMessage(true);

        WWW www = new WWW(postUrl);
        yield return www;

        HeaderMenu.DisplayServerMessage(false);

        string message = www.text;
        Debug.Log(message);
        DateTime date;
        // An unparsable reply leaves sysDate unchanged; at start that is DateTime.MinValue.
        if (DateTime.TryParse(message, out date)) {
            sysDate = date;
        }
    }

    IEnumerator ExecuteTransaction()
    {
        bool found = false;
        Invoker invok = new Invoker();
        ICommand cmd;
        foreach (Orderer seller in listSeller)
        {
            // Only sellers past timeEnd with quantity left take part.
            if (!seller.isDone && seller.timeEnd <= sysDate && seller.qty > 0)
            {
                Debug.Log(seller.Name + " ban card " + seller.Card + " da het han vao hoi " + seller.timeEnd);
                found = false;
                // Every buyer for the same card is tried, not only the first, with a 2 second
                // pause after each trade.
                for (int i = 0; i < listBuyer.Count; i++)
                {
                    if (listBuyer[i].Card == seller.Card && listBuyer[i].qty > 0)
                    {
                        Orderer buyer = listBuyer[i];
                        // The seller's price must not exceed the buyer's, and a Busy seller is
                        // skipped.
                        if (!buyer.isDone && seller.price <= buyer.price && buyer.qty > 0 && !seller.Busy)
                        {
                            cmd = new TransactionCommand(seller, buyer);
                            invok.SetCommand(cmd);

                            invok.Execute();
                            yield return new WaitForSeconds(2);
                            found = true;
                        }
                    }
                }

                // A seller that found no buyer is expired.
                if (!found)
                {
                    cmd = new SetExpireCommand(seller);
                    invok.SetCommand(cmd);
                    invok.Execute();
                    yield return new WaitForSeconds(1);
                }

            }
        }

        // Buyers expire only after every seller has had a chance to trade with them.
        foreach (Orderer buyer in listBuyer)
        {
            if (!buyer.isDone && buyer.timeEnd <= sysDate)
            {
                cmd = new SetExpireCommand(buyer);
                invok.SetCommand(cmd);
                invok.Execute();
                yield return new WaitForSeconds(1);
            }
        }

        yield return new WaitForSeconds(0);
    }

    public IEnumerator GetOrderCommand()
    {
        string formData = GameManager.GetFormData();
        formData += "action=GetOrderCommand\n";

        string postUrl = GameManager.url + "/auction.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));

        HeaderMenu.DisplayServerMessage(true);

        WWW www = new WWW(postUrl);
        yield return www;

        HeaderMenu.DisplayServerMessage(false);

        // Both lists are replaced before the error check, so a failed request leaves them empty.
        listBuyer = new List<Orderer>();
        listSeller = new List<Orderer>();

        if (www.error == null)
        {
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("AA " + message);

            // A reply starting with "NULL" in any case, or with no "###", means there are no
            // orders.
            if (!message.ToUpper().StartsWith("NULL") && message.IndexOf("###") > -1)
            {
                string[] orderlist = message.Split(new string[] { "###" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string orderdata in orderlist)
                {
                    // Fields are split on ";;;" and indexes up to 9 are read, so a record with
                    // fewer than 10 fields throws. Index 5 is never read.
                    string[] order = orderdata.Split(new string[] { ";;;" }, StringSplitOptions.None);

                    Orderer orderer = new Orderer(order[8], order[2], order[1]);
                    orderer.qty = int.Parse(order[3]);
                    orderer.price = int.Parse(order[4]);
                    // The Parse calls throw on a bad field, which ends the coroutine and keeps the
                    // orders already added.
                    orderer.timeEnd = DateTime.Parse(order[6]);
                    orderer.transactionID = int.Parse(order[7]);
                    decimal expire = 0;
                    // expire keeps its default when field 9 is not a decimal.
                    if (decimal.TryParse(order[9], out expire))
                    {
                        orderer.expire = expire;
                    }

                    // The first character of the record gives the side: '1' buys, '0' sells, and
                    // anything else is dropped.
                    if (orderdata.StartsWith("1"))
                    {
                        orderer.isBuy = true;
                        listBuyer.Add(orderer);
                    }
                    else if (orderdata.StartsWith("0"))
                    {
                        orderer.isBuy = false;
                        listSeller.Add(orderer);
                    }

                }

            }
        }
    }
}
