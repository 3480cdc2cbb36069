/*
 * Harmony prefix on the base view model's command handler that steps in when the clan parties
 * screen sends one of four order commands for the selected party. It gives that party orders
 * relative to the main hero's party: escort it, stay at its last visited settlement, patrol that
 * settlement, or be released. For the first three, if the party is active and a last visited
 * settlement exists, the party is moved next to that settlement and its AI is locked so it stops
 * choosing new orders. The prefix always returns true, so the original ExecuteCommand runs
 * afterward.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Actions;
using TaleWorlds.CampaignSystem.ViewModelCollection.ClanManagement.Categories;
using TaleWorlds.Library;

namespace SimpleCommander
{
    /// <summary>
    /// The target is ViewModel itself, so this prefix runs for commands from every view model, not
    /// just the clan screen.
    /// </summary>
    [HarmonyPatch(typeof(ViewModel), "ExecuteCommand")]
    public class Patch_Clan_partys
    {
        /// <summary>
        /// commandName is taken by ref but never changed here.
        /// </summary>
        public static bool Prefix(ViewModel __instance, ref string commandName)
        {
            ClanPartiesVM partiesVM = __instance as ClanPartiesVM;
            // Each branch skips the case where the selected party is the hero's own party.
            if (commandName == "FollowMainHero" && partiesVM.CurrentSelectedParty.Party.MobileParty != Hero.MainHero.PartyBelongedTo)
            {
                // The escort order is set even when the relocation below is skipped.
                partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveEscortParty(Hero.MainHero.PartyBelongedTo);
                if (partiesVM.CurrentSelectedParty.Party.MobileParty.IsActive && Hero.MainHero.PartyBelongedTo.LastVisitedSettlement != null)
                {
                    Vec2 settlementPosition = Hero.MainHero.PartyBelongedTo.LastVisitedSettlement.GetPosition2D;
                    // With a settlement at (100, 200), this offset places the party at (103.5,
                    // 204.5).
                    Vec2 offset = new Vec2(3.5f, 4.5f);
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Position2D = settlementPosition + offset;
                    partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveEscortParty(Hero.MainHero.PartyBelongedTo);
                    // Locking decisions keeps the AI from overriding the escort; "UFreedom" below
                    // unlocks it.
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Ai.SetDoNotMakeNewDecisions(true);
                }
            }
            if (commandName == "StayAtSetments" && partiesVM.CurrentSelectedParty.Party.MobileParty != Hero.MainHero.PartyBelongedTo)
            {
                partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveGoToSettlement(Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                if (partiesVM.CurrentSelectedParty.Party.MobileParty.IsActive && Hero.MainHero.PartyBelongedTo.LastVisitedSettlement != null)
                {
                    Vec2 settlementPosition = Hero.MainHero.PartyBelongedTo.LastVisitedSettlement.GetPosition2D;
                    // This offset also appears in the patrol branch, so both place the party at
                    // the same spot.
                    Vec2 offset = new Vec2(1.7f, 5.5f);
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Position2D = settlementPosition + offset;
                    partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveGoToSettlement(Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                    // Puts the party inside the settlement at once rather than waiting for it to
                    // arrive.
                    EnterSettlementAction.ApplyForParty(partiesVM.CurrentSelectedParty.Party.MobileParty, Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Ai.SetDoNotMakeNewDecisions(true);
                }
            }
            if (commandName == "PatrolSetment" && partiesVM.CurrentSelectedParty.Party.MobileParty != Hero.MainHero.PartyBelongedTo)
            {
                partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveGoToSettlement(Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                if (partiesVM.CurrentSelectedParty.Party.MobileParty.IsActive && Hero.MainHero.PartyBelongedTo.LastVisitedSettlement != null)
                {
                    Vec2 settlementPosition = Hero.MainHero.PartyBelongedTo.LastVisitedSettlement.GetPosition2D;
                    Vec2 offset = new Vec2(1.7f, 5.5f);
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Position2D = settlementPosition + offset;
                    // When relocation happens, this patrol order replaces the go-to order set
                    // above; otherwise the party keeps the go-to order.
                    partiesVM.CurrentSelectedParty.Party.MobileParty.SetMovePatrolAroundSettlement(Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                    partiesVM.CurrentSelectedParty.Party.MobileParty.Ai.SetDoNotMakeNewDecisions(true);
                }
            }
            if (commandName == "UFreedom" && partiesVM.CurrentSelectedParty.Party.MobileParty != Hero.MainHero.PartyBelongedTo)
            {
                partiesVM.CurrentSelectedParty.Party.MobileParty.SetMoveGoToSettlement(Hero.MainHero.PartyBelongedTo.LastVisitedSettlement);
                // Clears the decision lock so the AI may again pick its own orders after reaching
                // the settlement.
                partiesVM.CurrentSelectedParty.Party.MobileParty.Ai.SetDoNotMakeNewDecisions(false);
            }
            return true;
        }
    }
}
