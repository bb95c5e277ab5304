/*
 * Runs a program as a given user through Task Scheduler. It registers a task named actionName plus
 * user, replacing any task of the same name. One second after registration, the task starts the
 * program with args at the highest run level, using that user's interactive logon token.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    internal class IntercativeUser
	{

		public static void run(string processPath, string args, string actionName, string user)
		{
			using (Microsoft.Win32.TaskScheduler.TaskService ts = new TaskService())
			{
				TaskDefinition td = ts.NewTask();
				td.RegistrationInfo.Description = "run " + actionName;

				RegistrationTrigger regTrigger = new RegistrationTrigger()
				{
					Delay = TimeSpan.FromSeconds(1)
				};

				td.Triggers.Add(regTrigger);
				td.Principal.RunLevel = TaskRunLevel.Highest;
				td.Actions.Add(processPath, args);
				ts.RootFolder.RegisterTaskDefinition(actionName + user,
					td,
					TaskCreation.CreateOrUpdate,
					user,
					null,
					TaskLogonType.InteractiveToken,
					null);
			}

		}


	




	}
}
