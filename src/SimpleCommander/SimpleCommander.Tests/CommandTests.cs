/*
 * Checks what Game.Click does to a party for each command: the order and target it sets, where it
 * places the party relative to Game.Settlement at (10, 20), whether the party enters, and the AI
 * lock. One test swaps the static Hero.MainHero and restores it before asserting.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.Library;
using Xunit;

public class CommandTests
{
    /// <summary>
    /// Each offset is added to the settlement's (10, 20), so FollowMainHero expects (13.5, 24.5);
    /// only StayAtSetments expects the party to enter the settlement.
    /// </summary>
    [Theory]
    [InlineData("FollowMainHero", "EscortParty", 3.5f, 4.5f, false)]
    [InlineData("StayAtSetments", "GoToSettlement", 1.7f, 5.5f, true)]
    [InlineData("PatrolSetment", "PatrolAroundPoint", 1.7f, 5.5f, false)]
    public void ActivePartyIsPutBesideTheSettlementWithItsAiLocked(string command, string order, float x, float y, bool entered)
    {
        var party = new MobileParty { IsActive = true };
        Game.Click(command, party);
        Assert.Equal(order, party.DefaultBehavior);
        Assert.Same(command == "FollowMainHero" ? Game.MainHero.PartyBelongedTo : (object)Game.Settlement, party.Target);
        Assert.Equal(Game.Settlement.GetPosition2D + new Vec2(x, y), party.Position2D);
        Assert.Same(entered ? Game.Settlement : null, party.CurrentSettlement);
        Assert.True(party.Ai.DoNotMakeNewDecisions);
    }

    [Fact]
    public void UFreedomSendsThePartyToTheSettlementAndUnlocksItsAi()
    {
        // The party is left inactive, so UFreedom still sends it to the settlement and unlocks its
        // AI without IsActive.
        var party = new MobileParty();
        party.Ai.DoNotMakeNewDecisions = true;
        Game.Click("UFreedom", party);
        Assert.Equal("GoToSettlement", party.DefaultBehavior);
        Assert.Same(Game.Settlement, party.Target);
        Assert.False(party.Ai.DoNotMakeNewDecisions);
    }

    [Theory]
    [InlineData("FollowMainHero", "EscortParty")]
    [InlineData("StayAtSetments", "GoToSettlement")]
    [InlineData("PatrolSetment", "GoToSettlement")]
    public void InactivePartyOrNoVisitedSettlementGetsOnlyTheOrder(string command, string order)
    {
        // The first click meets an inactive party, the second an active one whose main hero's
        // party has no last visited settlement; neither click may move it or lock its AI.
        var party = new MobileParty();
        Game.Click(command, party);
        party.IsActive = true;
        Hero.MainHero = new Hero { PartyBelongedTo = new MobileParty() };
        Game.Click(command, party);
        Hero.MainHero = Game.MainHero;
        Assert.Equal(order, party.DefaultBehavior);
        Assert.Equal(default, party.Position2D);
        Assert.False(party.Ai.DoNotMakeNewDecisions);
    }

    [Theory]
    [InlineData("FollowMainHero")]
    [InlineData("StayAtSetments")]
    [InlineData("PatrolSetment")]
    [InlineData("UFreedom")]
    public void PlayersOwnPartyIsLeftAlone(string command)
    {
        // For all four commands, including UFreedom, the player's own party keeps a null default
        // behavior.
        Game.Click(command, Game.MainHero.PartyBelongedTo);
        Assert.Null(Game.MainHero.PartyBelongedTo.DefaultBehavior);
    }
}
