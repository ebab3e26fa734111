/*
 * Lists the SNS argument and result types through the known-type resolver interface. GetTypes
 * builds a new list on every call.
 */
using System;
using System.Collections.Generic;
using Aladdin.EAP.Common.WCF;

namespace Aladdin.EMS.SnsConnector.ServerAction
{
  public class SnsServerActionResolver : IKnownTypeResolver
  {
    public IEnumerable<Type> GetTypes()
    {
      return new List<Type>
             {
               typeof(SnsServerActionArgs),
               typeof(SnsServerActionResult)
             };
    }
  }
}
