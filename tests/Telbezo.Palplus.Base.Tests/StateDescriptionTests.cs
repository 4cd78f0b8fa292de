/*
 * Checks StateDescription: its derived IndicatorState, its equality operators, ToString, and two
 * XML forms. Running builds an exclusive ActivityExecution state with LeftHead locked. It adds the
 * two executor states with RightHead first, so the ToString and XML outputs show that executors
 * come out in resource order, not in the order they were added. EventArgs serialization goes
 * through StateDescriptionEventArgs.ToXml, and the plain XmlSerializer path is checked by root
 * name, attribute and child count.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class StateDescriptionTests
	{
		private static StateDescription Running()
		{
			// Arguments are the operation state, the access mode, the locked resources and the
			// pending actions.
			var state = new StateDescription(MachineOperationState.ActivityExecution, AccessMode.Exclusive, RobotResources.LeftHead, MachineStatePendingAction.None);
			state.AddActivityState(RobotResources.RightHead, ActivityState.Idle);
			state.AddActivityState(RobotResources.LeftHead, ActivityState.ActivityRunning);
			return state;
		}

		[Theory]
		[InlineData(MachineOperationState.Off, MachineStatePendingAction.Error, IndicatorState.YellowBlinking)]
		[InlineData(MachineOperationState.OperationSetup, MachineStatePendingAction.Error | MachineStatePendingAction.Teaching, IndicatorState.YellowPermanent)]
		[InlineData(MachineOperationState.BackupRestore, MachineStatePendingAction.Teaching | MachineStatePendingAction.BackupRestore, IndicatorState.BluePermanent)]
		[InlineData(MachineOperationState.BackupRestore, MachineStatePendingAction.BackupRestore, IndicatorState.BlueBlinking)]
		[InlineData(MachineOperationState.BackupRestore, MachineStatePendingAction.None, IndicatorState.GreenPermanent)]
		[InlineData(MachineOperationState.ActivityExecution, MachineStatePendingAction.None, IndicatorState.GreenPermanent)]
		public void IndicatorStateFollowsPriorityOrder(MachineOperationState operationState, MachineStatePendingAction pending, IndicatorState expected)
		{
			// In the rows, a pending Error gives yellow, Teaching together with BackupRestore
			// gives blue permanent, BackupRestore alone gives blue blinking, and no pending action
			// with only a waiting executor gives green permanent.
			var state = new StateDescription(operationState, AccessMode.Shared, RobotResources.None, pending);
			// A waiting executor, unlike a running one, still allows green permanent.
			state.AddActivityState(RobotResources.LeftHead, ActivityState.ActivityWaiting);

			Assert.Equal(expected, state.IndicatorState);
		}

		[Fact]
		public void RunningExecutorBlinksGreen()
		{
			// With nothing pending and LeftHead running, the light is green blinking.
			Assert.Equal(IndicatorState.GreenBlinking, Running().IndicatorState);
		}

		[Fact]
		public void EqualityComparesStatesAndExecutors()
		{
			var other = new StateDescription(MachineOperationState.ActivityExecution, AccessMode.Exclusive, RobotResources.LeftHead, MachineStatePendingAction.None);
			other.AddActivityState(RobotResources.LeftHead, ActivityState.ActivityRunning);
			// The operation states match Running(), but here RightHead is waiting rather than
			// idle, so the executor states alone make the two unequal.
			other.AddActivityState(RobotResources.RightHead, ActivityState.ActivityWaiting);

			Assert.True(Running() == Running());
			Assert.True(Running() != other);
			// The operators accept null on either side: a state is unequal to null, and two nulls
			// are equal.
			Assert.True(Running() != null);
			Assert.False(null != (StateDescription)null);
		}

		[Fact]
		public void ToStringListsExecutorsInResourceOrder()
		{
			// lockedResources is written by enum name here, and the executors are listed LeftHead
			// first even though Running added RightHead first.
			Assert.Equal(
				"[StateDescription: indicatorState=GreenBlinking, operationState=ActivityExecution, lockedResources=LeftHead, activityExecutor=LeftHead:ActivityRunning / RightHead:Idle]",
				Running().ToString());
		}

		[Fact]
		public void EventArgsToXmlWritesStateDescription()
		{
			var builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				// The output is an Args element typed through xsi:type in the api namespace, with
				// lockedResources and pendingActions written as numbers, so LeftHead appears as 1.
				StateDescriptionEventArgs.ToXml(writer, new StateDescriptionEventArgs(Running()));
			}

			Assert.Equal(
				"<Args p1:type=\"StateDescriptionEventArgsType\" xmlns:p1=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://telbezo.ch/pal3/api/v1/\">"
				+ "<StateDescription machineOperationState=\"ActivityExecution\" reservationMode=\"Exclusive\" lockedResources=\"1\" pendingActions=\"0\">"
				+ "<ActivityExecutorStates><ActivityExecutorState resourceName=\"LeftHead\" state=\"ActivityRunning\" />"
				+ "<ActivityExecutorState resourceName=\"RightHead\" state=\"Idle\" /></ActivityExecutorStates></StateDescription></Args>",
				builder.ToString());
		}

		[Fact]
		public void XmlSerializerWritesStateDescription()
		{
			var writer = new StringWriter();
			new XmlSerializer(typeof(StateDescription)).Serialize(writer, Running());

			var document = new XmlDocument();
			document.LoadXml(writer.ToString());
			// Without an XmlRoot, the root element is named after the schema type GenerateSchema returns.
			Assert.Equal("StateDescriptionType", document.DocumentElement.Name);
			Assert.Equal("ActivityExecution", document.DocumentElement.GetAttribute("machineOperationState"));
			// The first child is the ActivityExecutorStates element, which holds one entry for
			// each executor.
			Assert.Equal(2, document.DocumentElement.FirstChild.ChildNodes.Count);
		}
	}
}
