// Stand-in for the game's assemblies (Mount & Blade II: Bannerlord), only what SimpleCommander calls.
using TaleWorlds.Library;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]

namespace TaleWorlds.Library
{
    public struct Vec2
    {
        public float x, y;
        public Vec2(float x, float y) { this.x = x; this.y = y; }
        public static Vec2 operator +(Vec2 a, Vec2 b) => new Vec2(a.x + b.x, a.y + b.y);
    }

    public class ViewModel
    {
        /// <summary>
        /// Empty in this stub, unlike the game's ViewModel, which looks up and invokes the view
        /// model's method of that name; here a command acts only through what the loaded module
        /// adds.
        /// </summary>
        public void ExecuteCommand(string commandName) { }
    }
}

namespace TaleWorlds.Core
{
    public class InformationMessage
    {
        public string Information;
        public InformationMessage(string information) { Information = information; }
    }

    public static class InformationManager
    {
        public static void DisplayMessage(InformationMessage message) => System.Console.WriteLine(message.Information);
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad() { }
        protected internal virtual void OnBeforeInitialModuleScreenSetAsRoot() { }
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class Hero { public static Hero MainHero; public MobileParty PartyBelongedTo; }
    public class Settlement { public Vec2 GetPosition2D; }
    public class PartyBase { public MobileParty MobileParty; }

    public class MobilePartyAi
    {
        public bool DoNotMakeNewDecisions;
        public void SetDoNotMakeNewDecisions(bool doNotMakeNewDecisions) => DoNotMakeNewDecisions = doNotMakeNewDecisions;
    }

    public class MobileParty
    {
        public bool IsActive;
        public Vec2 Position2D;
        public Settlement LastVisitedSettlement, CurrentSettlement;
        public MobilePartyAi Ai = new MobilePartyAi();
        public string DefaultBehavior;
        public object Target;

        public void SetMoveEscortParty(MobileParty mobileParty) { DefaultBehavior = "EscortParty"; Target = mobileParty; }
        public void SetMoveGoToSettlement(Settlement settlement) { DefaultBehavior = "GoToSettlement"; Target = settlement; }
        public void SetMovePatrolAroundSettlement(Settlement settlement) { DefaultBehavior = "PatrolAroundPoint"; Target = settlement; }
    }
}

namespace TaleWorlds.CampaignSystem.Actions
{
    public static class EnterSettlementAction
    {
        /// <summary>
        /// Only sets CurrentSettlement here, while the game's action runs the whole settlement
        /// entry.
        /// </summary>
        public static void ApplyForParty(MobileParty mobileParty, Settlement settlement) => mobileParty.CurrentSettlement = settlement;
    }
}

namespace TaleWorlds.CampaignSystem.ViewModelCollection.ClanManagement.Categories
{
    public class ClanPartyItemVM { public PartyBase Party; }
    public class ClanPartiesVM : ViewModel { public ClanPartyItemVM CurrentSelectedParty; }
}
