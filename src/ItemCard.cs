/// <summary>
/// Holds a card number and a count; Copy and Clone duplicate both fields.
/// </summary>
public class ItemCard
{
    public ItemCard()
    {        
    }

    public void Copy(ItemCard copy)
    {
        cardNo = copy.cardNo;
        count  = copy.count;
    }

    public ItemCard Clone()
    {
        return this.MemberwiseClone() as ItemCard;
    }
    
    public int cardNo;
    public int count;
}
