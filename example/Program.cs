// Does the game's part: loads the module as its SubModule.xml says, then clicks clan party commands.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.ViewModelCollection.ClanManagement.Categories;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

// One party serves every argument, so whatever a command leaves set, such as the AI lock, carries
// into the lines printed for later commands.
var party = new MobileParty { IsActive = true };
foreach (var command in args)
{
    // The first use of Game runs its static field initializers and then its static constructor, so
    // the module is loaded before this first click.
    Game.Click(command, party);
    Console.WriteLine($"{command}: {party.DefaultBehavior}, at ({party.Position2D.x}, {party.Position2D.y}), in settlement: {party.CurrentSettlement != null}, AI locked: {party.Ai.DoNotMakeNewDecisions}");
}

public static class Game
{
    public static readonly Settlement Settlement = new Settlement { GetPosition2D = new Vec2(10, 20) };
    /// <summary>
    /// The chained assignment makes this hero the global Hero.MainHero and keeps the same instance
    /// here after that global is replaced; its party's last visited settlement is Settlement at
    /// (10, 20).
    /// </summary>
    public static readonly Hero MainHero = Hero.MainHero = new Hero { PartyBelongedTo = new MobileParty { LastVisitedSettlement = Settlement } };

    static Game()
    {
        // Reads the first SubModule entry of the SubModule.xml beside the executable; a missing
        // element or attribute ends in a NullReferenceException.
        var subModule = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "SubModule.xml")).Root.Element("SubModules").Element("SubModule");
        // Loads the assembly named by DLLName and creates the type named by SubModuleClassType
        // through its parameterless constructor.
        var module = (MBSubModuleBase)Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, subModule.Element("DLLName").Attribute("value").Value))
            .CreateInstance(subModule.Element("SubModuleClassType").Attribute("value").Value);
        // Both hooks run once, in this order, before any command is clicked.
        module.OnSubModuleLoad();
        module.OnBeforeInitialModuleScreenSetAsRoot();
    }

    public static void Click(string commandName, MobileParty party) =>
        new ClanPartiesVM { CurrentSelectedParty = new ClanPartyItemVM { Party = new PartyBase { MobileParty = party } } }.ExecuteCommand(commandName);
}
