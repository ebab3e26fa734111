/*
 * Handles the server action named "SnsServerAction". It checks both inputs for null first.
 * Arguments of type SnsServerActionArgs get a result holding the fixed string "TestResult". Any
 * other argument type gets null.
 */
using Aladdin.EAP.Admin.Interfaces.Commands;
using Aladdin.EAP.Interfaces.Extensions;
using ITA.Common;
using ITA.Common.Host.Interfaces;

namespace Aladdin.EMS.SnsConnector.ServerAction
{
  public class SnsServerActionHandler : IServerActionHandler
  {
    /// <summary>
    /// Реализация команды
    /// </summary>
    /// <param name="context">контекст</param>
    /// <param name="commandArgs">Аргументы</param>
    /// <returns>Результат работы команды</returns>
    public ServerActionResultBase Execute(ICommandContext context, ServerActionArgsBase commandArgs)
    {
      Helpers.CheckNull(context, "Context");
      Helpers.CheckNull(commandArgs, "CommandArgs");
      
      // Subclasses of SnsServerActionArgs also pass this type test.
      if(commandArgs is SnsServerActionArgs)
      {
        return new SnsServerActionResult
        {
          Result = "TestResult"
        };
      }
      // Callers get null, not an error, for argument types that don't match.
      return null;
    }

    /// <summary>
    /// Наименование команды
    /// </summary>
    public string CommandName
    {
      get { return "SnsServerAction"; }
    }
  }
}
