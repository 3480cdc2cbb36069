/*
 * Module entry point that applies every Harmony patch in this assembly at load and shows a message
 * before the main menu appears.
 */
using HarmonyLib;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace SimpleCommander
{
    class SimpleCommander_SubModule : MBSubModuleBase
    {
        protected override void OnSubModuleLoad()
        {
            try
            {
                base.OnSubModuleLoad();
                // A failure while patching is caught and shown as a message instead of ending the
                // load.
                new Harmony("mod.valretia.zalvito").PatchAll();
            }
            catch (System.Exception) { InformationManager.DisplayMessage(new InformationMessage("载入错误")); }

        }

        protected override void OnBeforeInitialModuleScreenSetAsRoot()
        {
            base.OnBeforeInitialModuleScreenSetAsRoot();
            InformationManager.DisplayMessage(new InformationMessage("成功载入SimpleCommander"));
        }
    }
}
