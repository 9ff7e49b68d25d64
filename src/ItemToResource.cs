/*
 * Destroys one enemy item with 99 damage and gives the caster a new resource card. OnCast builds a
 * WarriorCard, sets it as card 0 for the owner's side and adds it to the resources. CanCast needs
 * at least one enemy item.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemToResource : SpecificCard {

    public ItemToResource()
    {
    }

    public override void Init()
    {

        parent.castCost = 5;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {


        return GetTargets_AllEnemyItems();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {

		BlockInput (1f);

        MoveCameraToEnemy();


        targets[0].Damage(99);

        // The new card goes to the next resource slot, indexed by the current resource count.
        Vector3 targetPos = Playmat.ResourcesLocation(parent.ownerSide, GameModel.ResourcesCount());

        GameObject go = null;

        // A scene object is created only when the cast card has one. Otherwise the resource is
        // added as a model card without an object.
        if (parent.gameObject != null)
            go = (GameObject)GameObject.Instantiate(Resources.Load("card"), targetPos, Quaternion.identity);


        WarriorCard c = new WarriorCard();
        if (go != null)
            c.SetObject(go.GetComponent<CardObject>());
        c.SetCard(0, parent.ownerSide);

		// Records the owner as the original owner of the new resource.
		c.originalOwner = parent.ownerSide;

		if (go != null)
			go.transform.Rotate (Vector3.forward * 180f);

        GameModel.AddResource(c);

        MoveCastCardToGraveyard();

		BlockInput (1f);
    }

    public override bool CanCast()
    {
        if (GameModel.EnemyItemsCount() > 0)
            return true;       


        return false;
    }
}
