/*
 * Exercises AIController's choice of move on small boards built by hand. Each SetUp replaces the
 * static GameModel.model, so every test starts from an empty game. The test then fills in heroes,
 * allies, hand cards, items and resources through GameModel's static helpers, with each card given
 * a side as its second constructor argument. Most tests make side 1 current before asking the
 * controller. GetBestCard returns an index that is either compared with 0, 1 or -1 or looked up in
 * GameModel.highlightedCards after GetActionReadyCards. GetBestAttackTarget and the card-level
 * AI_PickBestTarget are checked by comparing the returned card's reference.
 */
using System;
using SharpUnit.Decorators;
using SharpUnit;




public class AI_Test : TestCase
{
    /// <summary>
    /// Recreated in SetUp right after the model, so each test gets its own controller alongside the
    /// fresh game.
    /// </summary>
    private AIController controller;

    public AI_Test() {}

    public override void SetUp ()
    {
        // GameModel is used only through static methods, so the shared model has to be replaced
        // before every test; otherwise cards added by one test would still be on the board in the
        // next.
        GameModel.model = new GameModel ();
        controller = new AIController ();
    }

	[Test]
	public void TestAIAlly ()
    {
        // Side 1 is made current first; the resources and hand cards that follow are all built for
        // side 1.
        GameModel.SetCurSide (1);
        GameModel.AddResource (new WarriorCard (0, 1));
        GameModel.AddResource (new WarriorCard (0, 1));
        GameModel.AddResource (new WarriorCard (0, 1));

        // The three hand cards differ only in attack and castCost (1/1, 4/3 and 6/6), and there
        // are three resources. For this mix the controller is expected to return index 1.
        GameModel.AddHand (new WarriorCard (21, 1) { attack = 1, castCost = 1 });
        GameModel.AddHand (new WarriorCard (22, 1) { attack = 4, castCost = 3 });
        GameModel.AddHand (new WarriorCard (23, 1) { attack = 6, castCost = 6 });

        int idx = controller.GetBestCard();

        Assert.AreEqual(1, idx);
    }

    [Test]
    public void TestAllyAttackHero()
    {
        WarriorCard card1 = new WarriorCard (1, 0);

        GameModel.SetHero (card1);

        WarriorCard card2 = new WarriorCard (47, 1);
        GameModel.AddAlly (card2);
        // The ally's exhausted flag is cleared after it is added, so it is ready to act. The
        // side-0 hero is the only enemy on the board, and index 0 is expected.
        card2.SetExhausted(false);

        GameModel.SetCurSide (1);

        int idx = controller.GetBestCard();

        Assert.AreEqual(0, idx);
    }

    [Test]
    public void TestAttackPlusAbility()
    {
        WarriorCard card1 = new WarriorCard (1, 0);
        GameModel.SetHero (card1);

        WarriorCard card2 = new WarriorCard (21, 0);
        GameModel.AddAlly (card2);

        // The AI hero gets 3 shadow energy, so a hero ability may compete with the ready ally's
        // attack.
        WarriorCard card3 = new WarriorCard (13, 1) { shadowEnergy = 3 };
        GameModel.SetHero (card3);

        WarriorCard card4 = new WarriorCard (21, 1);
        GameModel.AddAlly (card4);
        card4.SetExhausted (false);

        GameModel.SetCurSide (1);

        // The call only has to return; the test has no assertion.
        int idx = controller.GetBestCard();

        // Do not check the result, because in a loop it can choose
        // between "best card to play" and "best defense/offense setup" thingy
    }

    [Test]
    public void TestGetBestAttackTarget()
    {
        WarriorCard card1 = new WarriorCard (1, 0);

        GameModel.SetHero(card1);

        WarriorCard thisCard = new WarriorCard (47, 1);
        GameModel.AddAlly (thisCard);
        thisCard.SetExhausted (false);

        GameModel.SetCurSide (1);

        // Only the enemy hero is on side 0, so the returned card must be that same instance.
        WarriorCard target = controller.GetBestAttackTarget (thisCard);

        Assert.True (target == card1);
    }

    [Test]
    public void TestGetBestAttackTargetWithAlly()
    {
        WarriorCard card1 = new WarriorCard (1, 0);

        GameModel.SetHero(card1);

        WarriorCard card2 = new WarriorCard (21, 0);
        // The enemy ally's health is lowered to 1. With that change, the controller must pick the
        // ally instead of the enemy hero.
        card2.curHealth = 1;
        GameModel.AddAlly (card2);


        WarriorCard thisCard = new WarriorCard (47, 1);
        GameModel.AddAlly (thisCard);
        thisCard.SetExhausted (false);

        GameModel.SetCurSide (1);

        WarriorCard target = controller.GetBestAttackTarget (thisCard);

        Assert.True (target == card2);
    }


    [Test]
    public void TestAbility()
    {
        WarriorCard heroEnemy = new WarriorCard (1, 0);
        GameModel.SetHero (heroEnemy);

        WarriorCard cardEnemy = new WarriorCard (47, 0);
        GameModel.AddAlly (cardEnemy);

        // Side 1 has no allies, hand cards or resources, only a hero with 3 shadow energy, and
        // index 0 is expected.
        WarriorCard heroAI = new WarriorCard (13, 1) { shadowEnergy = 3 };
        GameModel.SetHero (heroAI);

        GameModel.SetCurSide (1);

        int idx = controller.GetBestCard();
        Assert.AreEqual(0, idx);
    }


    [Test]
    public void TestRecursive()
    {
        WarriorCard heroE = new WarriorCard (1, 0);
        GameModel.SetHero (heroE);

        WarriorCard ally1 = new WarriorCard (21, 0);
        GameModel.AddAlly (ally1);

        WarriorCard ally2 = new WarriorCard (21, 0);
        GameModel.AddHand (ally2);
        WarriorCard ally3 = new WarriorCard (21, 0);
        GameModel.AddHand (ally3);

        // Side 0 gets four resources here, and side 1 gets four more below; both sides also hold
        // two hand cards.
        for (int i = 0; i < 4; i++)
        {
            GameModel.AddResource(new WarriorCard(21, 0));
        }

        WarriorCard heroAI = new WarriorCard (1, 1);
        GameModel.SetHero (heroAI);

        WarriorCard good1 = new WarriorCard (74, 1);
        GameModel.AddHand (good1);
        WarriorCard good2 = new WarriorCard (79, 1);
        GameModel.AddHand (good2);

        for (int i = 0; i < 4; i++)
        {
            GameModel.AddResource(new WarriorCard(21, 1));
        }

        GameModel.SetCurSide (1);

        // There is no assertion, so the test only requires GetBestCard to return on this board.
        int idx = controller.GetBestCard();
    }

    [Test]
    public void TestOverwhelmed()
    {
        WarriorCard heroE = new WarriorCard (1, 0);
        GameModel.SetHero (heroE);

        WarriorCard ally1 = new WarriorCard (21, 0);
        GameModel.AddAlly (ally1);
        WarriorCard ally2 = new WarriorCard (21, 0);
        GameModel.AddAlly (ally2);

        // Side 1 has only card 47 in hand and four resources against two side-0 allies; index 0 is
        // expected.
        WarriorCard good1 = new WarriorCard (47, 1);
        GameModel.AddHand (good1);

        WarriorCard heroAI = new WarriorCard (1, 1);
        GameModel.SetHero (heroAI);

        for (int i = 0; i < 4; i++)
        {
            GameModel.AddResource(new WarriorCard(21, 1));
        }

        GameModel.SetCurSide (1);

        int idx = controller.GetBestCard();
        Assert.AreEqual(0, idx);
    }

    [Test]
    public void TestIntoTheForest()
    {
        GameModel.SetCurSide (1);

        WarriorCard heroAI = new WarriorCard (1, 1);
        GameModel.SetHero (heroAI);

        WarriorCard card1 = new WarriorCard (86, 1);
        GameModel.AddHand (card1);

        GameModel.AddResource (new WarriorCard (21, 1));

        // With only the enemy hero opposite, card 86 in hand with one resource is expected to give
        // -1.
        int idx = controller.GetBestCard();
        Assert.AreEqual(-1, idx);

        WarriorCard card2 = new WarriorCard (21, 0);
        // Adding one ready side-0 ally turns the same hand into index 0, so this card's use
        // depends on an enemy ally being present.
        GameModel.AddAlly (card2);
        card2.SetExhausted (false);

        idx = controller.GetBestCard();
        Assert.AreEqual(0, idx);
    }

    [Test]
    public void TestDamageTarget()
    {
        WarriorCard card1 = new WarriorCard(134, 0);
        GameModel.AddHand(card1);

        WarriorCard heroAI = new WarriorCard(1, 1);
        GameModel.SetHero(heroAI);

        WarriorCard ally = new WarriorCard(47, 1);
        GameModel.AddAlly(ally);

        // AI_PickBestTarget is called on a side-0 card that is still in hand, with no SetCurSide
        // call. With only ally 47 beside it, the side-1 hero is expected.
        WarriorCard target = card1.AI_PickBestTarget();
        Assert.True(target == heroAI);

        WarriorCard ally2 = new WarriorCard(45, 1);
        GameModel.AddAlly(ally2);
        // Once ally 45 with 3 health is added, it is expected to be picked instead of the hero.
        ally2.curHealth = 3;

        target = card1.AI_PickBestTarget();
        Assert.True(target == ally2);
    }

    [Test]
    public void TestAI8Resources()
    {
        WarriorCard heroE = new WarriorCard(1, 0);
        GameModel.SetHero(heroE);

        GameModel.SetCurSide(1);

        for (int i = 0; i < 8; i++)
        {
            GameModel.AddResource(new WarriorCard(21, 1));
        }

        WarriorCard c = new WarriorCard(21, 1);
        GameModel.AddHand(c);

        // DoSacrifice runs with eight resources and one hand card. The hand must still hold one
        // card afterwards, and GetBestCard must then return 0.
        controller.DoSacrifice();

        Assert.AreEqual(1, GameModel.HandCount());

        int idx = controller.GetBestCard();
        Assert.AreEqual(0, idx);
    }

    [Test]
    public void TestExtraSharp()
    {
        WarriorCard heroEnemy = new WarriorCard(1, 0);
        GameModel.SetHero(heroEnemy);

        GameModel.SetCurSide (1);

        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));

        WarriorCard ally = new WarriorCard (21, 1);
        GameModel.AddAlly (ally);
        // While the only AI ally is exhausted, card 154 in hand with two resources is expected to
        // give -1.
        ally.SetExhausted (true);

        WarriorCard target = new WarriorCard (154, 1);
        GameModel.AddHand (target);

        int idx = controller.GetBestCard();
        Assert.AreEqual(-1, idx);

        ally.SetExhausted (false);

        idx = controller.GetBestCard();
        // GetActionReadyCards is called before indexing highlightedCards, so the list reflects the
        // board at this point; the chosen entry must be the hand card itself.
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.highlightedCards[idx] == target);

    }

    [Test]
    public void TestTerAdunAbility()
    {
        WarriorCard card1 = new WarriorCard (11, 1) { shadowEnergy = 4 };
        GameModel.SetHero (card1);

        WarriorCard card2 = new WarriorCard (63, 1);
        GameModel.AddItem (card2);

        WarriorCard card3 = new WarriorCard (21, 1);
        GameModel.AddAlly (card3);

        // No SetCurSide call is made here, so the model's starting current side applies. Hero 11
        // with 4 shadow energy, item 63 and ally 21 are expected to give -1.
        int idx = controller.GetBestCard();
        Assert.AreEqual (-1, idx);
    }

    [Test]
    public void TestAITime()
    {
        GameModel.SetHero (new WarriorCard (1, 0));

        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddHand (new WarriorCard (71, 0));
        GameModel.AddHand (new WarriorCard (71, 0));

        GameModel.SetHero (new WarriorCard (1, 1));
        GameModel.AddAlly (new WarriorCard (21, 1));
        GameModel.AddAlly (new WarriorCard (21, 1));
        GameModel.AddAlly (new WarriorCard (21, 1));
        GameModel.AddAlly (new WarriorCard (21, 1));
        GameModel.AddHand (new WarriorCard (71, 1));
        GameModel.AddHand (new WarriorCard (71, 1));

        // EndTurn is called instead of SetCurSide before the search.
        GameModel.EndTurn();

        DateTime before = DateTime.Now;
        controller.GetBestCard();

        DateTime after = DateTime.Now;
        // The search on a board with four allies and two hand cards per side must finish within
        // one second of wall-clock time measured with DateTime.Now.
        Assert.True ((after - before).TotalSeconds < 1);
    }

    [Test]
    public void TestFireballWithManyAllies()
    {
        WarriorCard h1 = new WarriorCard (1, 0);
        GameModel.SetHero (h1);

        WarriorCard h2 = new WarriorCard (1, 1);
        GameModel.SetHero (h2);

        WarriorCard fire = new WarriorCard(71, 1);
        GameModel.AddHand(fire);
        GameModel.AddResource(new WarriorCard(21, 1));
        GameModel.AddResource(new WarriorCard(21, 1));
        GameModel.AddResource(new WarriorCard(21, 1));
        GameModel.AddResource(new WarriorCard(21, 1));

        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 0));

        GameModel.SetCurSide(1);

        // Side 1 has card 71 and four resources against four side-0 allies. The highlighted entry
        // at the returned index must be that same card instance.
        int idx = controller.GetBestCard();
        GameModel.GetActionReadyCards();

        Assert.True(GameModel.highlightedCards[idx] == fire);
    }

    [Test]
    public void TestRefuseToMove()
    {
        GameModel.SetHero(new WarriorCard (17, 0));
        GameModel.AddResource(new WarriorCard (21, 0));
        GameModel.AddResource(new WarriorCard (21, 0));
        GameModel.AddResource(new WarriorCard (21, 0));
        GameModel.AddResource(new WarriorCard (21, 0));
        GameModel.AddResource(new WarriorCard (21, 0));
        GameModel.AddAlly(new WarriorCard (49, 0));
        GameModel.AddAlly(new WarriorCard (41, 0));
        GameModel.AddAlly(new WarriorCard (49, 0));
        GameModel.AddAlly(new WarriorCard (112, 0));
        GameModel.AddItem(new WarriorCard (155, 0));
        GameModel.AddHand(new WarriorCard (44, 0));
        GameModel.AddHand(new WarriorCard (114, 0));
        GameModel.AddHand(new WarriorCard (151, 0));
        GameModel.AddHand(new WarriorCard (154, 0));
        GameModel.AddHand(new WarriorCard (154, 0));
        GameModel.AddHand(new WarriorCard (155, 0));
        GameModel.AddDeck(new WarriorCard (21, 0));
        GameModel.AddDeck(new WarriorCard (21, 0));
        GameModel.AddDeck(new WarriorCard (21, 0));
        GameModel.AddDeck(new WarriorCard (21, 0));
        GameModel.AddDeck(new WarriorCard (21, 0));
        GameModel.SetHero(new WarriorCard (5, 1));
        GameModel.AddAlly(new WarriorCard (30, 1));
        GameModel.AddItem(new WarriorCard (76, 1));
        GameModel.AddHand(new WarriorCard (71, 1));
        GameModel.AddHand(new WarriorCard (74, 1));
        GameModel.AddHand(new WarriorCard (79, 1));
        GameModel.AddHand(new WarriorCard (133, 1));
        GameModel.AddHand(new WarriorCard (134, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddResource(new WarriorCard (21, 1));
        GameModel.AddDeck(new WarriorCard (71, 0));
        GameModel.AddDeck(new WarriorCard (71, 0));
        GameModel.AddDeck(new WarriorCard (71, 0));

        // A large board with decks on both sides is set up, and EndTurn is called before the
        // search. The only requirement is a result other than -1.
        GameModel.EndTurn();
        int card = controller.GetBestCard();

        Assert.True (card != -1);
    }

    [Test]
    public void TestNishavenAbility()
    {
        WarriorCard card1 = new WarriorCard (5, 1);
        GameModel.SetHero (card1);
        // Shadow energy is assigned after SetHero; the action-ready check below relies on this
        // value.
        card1.shadowEnergy = 6;

        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));
        GameModel.AddAlly (new WarriorCard (21, 0));

        GameModel.AddHand (new WarriorCard (21, 0));

        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));

        GameModel.SetCurSide (1);
        GameModel.GetActionReadyCards();
        // The hero is first confirmed to be among the action-ready cards; the controller is then
        // expected to return 0.
        Assert.True (GameModel.highlightedCards.Contains (card1));

        int idx = controller.GetBestCard();
        Assert.AreEqual (0, idx);
    }

    [Test]
    public void TestMultipleTargets()
    {
        WarriorCard card1 = new WarriorCard (1, 0);
        GameModel.SetHero (card1);

        WarriorCard card2 = new WarriorCard (1, 1);
        GameModel.SetHero (card2);

        GameModel.AddHand (new WarriorCard (21, 0));

        WarriorCard card3 = new WarriorCard (79, 1);
        GameModel.AddHand (card3);

        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));

        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));

        GameModel.SetCurSide (1);
        GameModel.GetActionReadyCards ();
        // The hand card 79 must be action-ready for side 1 before GetBestCard is expected to
        // return 0.
        Assert.True (GameModel.highlightedCards.Contains (card3));

        int idx = controller.GetBestCard();
        Assert.AreEqual (0, idx);
    }

    [Test]
    public void TestSpecificCase()
    {
        GameModel.SetHero (new WarriorCard (17, 0));
        GameModel.AddAlly (new WarriorCard (112, 0));
        GameModel.AddAlly (new WarriorCard (44, 0));
        GameModel.AddAlly (new WarriorCard (49, 0));

        WarriorCard card1 = new WarriorCard (6, 1);
        GameModel.SetHero (card1);
        // Side 1's hero gets 4 shadow energy through SetShadowEnergy, and side 1 also has two
        // copies each of cards 74 and 79 in hand and five resources. Index 0 is expected.
        card1.SetShadowEnergy (4);

        GameModel.AddHand (new WarriorCard (74, 1));
        GameModel.AddHand (new WarriorCard (74, 1));
        GameModel.AddHand (new WarriorCard (79, 1));
        GameModel.AddHand (new WarriorCard (79, 1));

        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));
        GameModel.AddResource (new WarriorCard (21, 1));

        GameModel.SetCurSide (1);
        int idx = controller.GetBestCard();
        Assert.AreEqual (0, idx);
    }


}
