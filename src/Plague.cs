/*
 * Removes up to three resources from each side once its effect finishes. OnCast sends the card to
 * the graveyard and starts the plague effect with OnEffectDone as the callback, where the removal
 * happens. CanCast needs a resource on either side.
 */
using UnityEngine;

public class Plague : SpecificCard {

    public Plague()
    {
    }

    public override void Init()
    {

        parent.castCost = 4;
    }

    public override void OnCast()
    {


        CameraControl.MoveCamera(CameraControl.CameraPosition.All);


        MoveCastCardToGraveyard();

        DoEffect("sfx/PlaguePriest", null, 4f, OnEffectDone, false);

    }

    public void OnEffectDone()
    {
        if (GameModel.ResourcesCount() > 0)
        {

            // Removes min(3, count) resources, for example 2 when a side has only 2.
            int m = Mathf.Min(3, GameModel.ResourcesCount());
            for (int i = 0; i < m; i++)
            {
                // Index 0 is read on each pass, right after the previous card at that index was
                // removed.
                WarriorCard w = GameModel.GetResource(0);

                GameModel.RemoveResource(w);

                if (w.gameObject != null)
                    GameObject.Destroy(w.gameObject);
            }
        }
        if (GameModel.EnemyResourcesCount() > 0)
        {
            
            int m = Mathf.Min(3, GameModel.EnemyResourcesCount());
            for (int i = 0; i < m; i++)
            {
                WarriorCard w = GameModel.GetEnemyResource(0);

                GameModel.RemoveResource(w);

                if (w.gameObject != null)
                    GameObject.Destroy(w.gameObject);
            }
        }
    }

    public override bool CanCast()
    {
        if (GameModel.ResourcesCount() > 0 || GameModel.EnemyResourcesCount() > 0)
        {
            return true;
        }
        return false;
    }
}
