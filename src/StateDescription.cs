using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// State of a <see cref="IMachine"/>.
	/// </summary>
	/// <remarks>
	/// Thread safety: This type is immutable but not entirely thread safe. Instances need to be confined to a single thread.
	/// </remarks>
	[UsedImplicitly]
	[XmlSchemaProvider("GenerateSchema")]
	public sealed class StateDescription : IXmlSerializable
	{
		private readonly MachineOperationState machineOperationState;
		private readonly AccessMode reservationMode;
		private readonly SortedList<RobotResources, ActivityState> activityStates;
		private readonly RobotResources lockedResources;
		private readonly MachineStatePendingAction pendingActions;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="machineOperationState">Operation state of machine.</param>
		/// <param name="reservationMode">State of <see cref="IMachine"/> reservation state</param>
		/// <param name="lockedResources">Resources locked by <see cref="IStateMachine.Lock"/>.</param>
		/// <param name="pendingActions">The pending actions for X-PAL machines.</param>
		public StateDescription(MachineOperationState machineOperationState, AccessMode reservationMode, RobotResources lockedResources, MachineStatePendingAction pendingActions)
		{
			this.pendingActions = pendingActions;
			this.lockedResources = lockedResources;
			this.machineOperationState = machineOperationState;
			this.reservationMode = reservationMode;

			// Keys are sorted by resource, so WriteXml and ToString list executors in
			// RobotResources order. The 2 is only an initial capacity.
			this.activityStates = new SortedList<RobotResources, ActivityState>(2);
		}


		/// <summary>
		/// Parameterless constructor needed for XSD generation.
		/// </summary>
		internal StateDescription()
		{
		}


		/// <summary>
		/// Add activity executor state.
		/// </summary>
		/// <param name="resource">The resource.</param>
		/// <param name="state">The state.</param>
		public void AddActivityState(RobotResources resource, ActivityState state)
		{
			// SortedList.Add throws ArgumentException if the resource already has a state, so
			// states cannot be replaced.
			activityStates.Add(resource, state);
		}


		public static bool operator ==(StateDescription state1, StateDescription state2)
		{
			// The null checks come first so the property comparisons below never dereference null.
			// Two nulls are equal.
			if ((ReferenceEquals(state1, null)) && (ReferenceEquals(state2, null)))
			{
				return true;
			}

			if (((ReferenceEquals(state1, null)) && (!ReferenceEquals(state2, null)))
			    || ((!ReferenceEquals(state1, null)) && (ReferenceEquals(state2, null))))
			{
				return false;
			}
			// pendingActions is not compared directly. It counts only through IndicatorState, so
			// pending actions matter only where they change the indicator.
			if ((state1.IsMachineIdleOrWaiting == state2.IsMachineIdleOrWaiting)
			    && (state1.IsMachineIdle == state2.IsMachineIdle)
			    && (state1.IndicatorState == state2.IndicatorState)
			    && (state1.OperationState == state2.OperationState)
			    && (state1.ReservationMode == state2.ReservationMode)
			    && (state1.LockedResources == state2.LockedResources)
			    && (state1.activityStates.Count == state2.activityStates.Count)
			    && (state1.ActivityExecutorStates.All(keyValuePair => state2.activityStates.ContainsKey(keyValuePair.Key) && state2.activityStates[keyValuePair.Key] == keyValuePair.Value))
			    )
			{
				return true;
			}

			return false;
		}


		public static bool operator !=(StateDescription state1, StateDescription state2)
		{
			return !(state1 == state2);
		}


		/// <summary>
		/// Machine is either idle, or waiting to enter a foreground activity execution.
		/// </summary>
		public bool IsMachineIdleOrWaiting
		{
			// All returns true on an empty set, so a description with no executors counts as idle
			// or waiting.
			get { return activityStates.Values.All(state => state == ActivityState.Idle || state == ActivityState.ActivityWaiting); }
		}

		/// <summary>
		/// Machine is idle, no activity executor is running.
		/// </summary>
		[UsedImplicitly]
		public bool IsMachineIdle
		{
			get { return activityStates.Values.All(state => state == ActivityState.Idle); }
		}

		/// <summary>
		/// State of machine indicator.
		/// </summary>
		public IndicatorState IndicatorState
		{
			get
			{
				// Priority order is off, error, teaching, backup/restore, then a running
				// activity. For example, Off with Error pending gives YellowBlinking, not
				// YellowPermanent.
				if (machineOperationState == MachineOperationState.Off)
				{
					return IndicatorState.YellowBlinking;
				}
				else if ((pendingActions & MachineStatePendingAction.Error) == MachineStatePendingAction.Error)
				{
					return IndicatorState.YellowPermanent;
				}
				else if ((pendingActions & MachineStatePendingAction.Teaching) == MachineStatePendingAction.Teaching)
				{
					return IndicatorState.BluePermanent;
				}
				else if (machineOperationState == MachineOperationState.BackupRestore &&
				         (pendingActions & MachineStatePendingAction.BackupRestore) == MachineStatePendingAction.BackupRestore)
				{
					return IndicatorState.BlueBlinking;
				}
				else if (machineOperationState == MachineOperationState.ActivityExecution)
				{
					// One running executor is enough for GreenBlinking. Waiting or idle executors
					// leave GreenPermanent.
					foreach (var entry in activityStates)
					{
						if (entry.Value == ActivityState.ActivityRunning)
						{
							return IndicatorState.GreenBlinking;
						}
					}
				}

				return IndicatorState.GreenPermanent;
			}
		}

		/// <summary>
		/// Machines operation state.
		/// </summary>
		public MachineOperationState OperationState
		{
			get { return machineOperationState; }
		}

		/// <summary>
		/// Machines reservation mode state.
		/// </summary>
		[UsedImplicitly]
		public AccessMode ReservationMode
		{
			get { return reservationMode; }
		}

		/// <summary>
		/// Resources locked by <see cref="IExecutionStateMachine.Lock"/>.
		/// </summary>
		public RobotResources LockedResources
		{
			get { return lockedResources; }
		}

		/// <summary>
		/// Number of activity executors, like in ActivityExecutors collection in machine.
		/// </summary>
		[UsedImplicitly]
		public int ActivityExecutorCount
		{
			get { return activityStates.Count; }
		}

		/// <summary>
		/// List of the states of the activity executors.
		/// </summary>
		[UsedImplicitly]
		public IEnumerable<KeyValuePair<RobotResources, ActivityState>> ActivityExecutorStates
		{
			get { return activityStates; }
		}

		/// <summary>
		/// True if the machine is currently in state ActivityExecution.
		/// </summary>
		[UsedImplicitly]
		public bool IsActivityExecution
		{
			get { return (OperationState == MachineOperationState.ActivityExecution); }
		}

		/// <summary>
		/// True if state is ReservationMode.Exclusive, False if state is ReservationMode.Shared .
		/// </summary>
		[UsedImplicitly]
		public bool IsExclusiveAccess
		{
			get { return (ReservationMode == AccessMode.Exclusive); }
		}


		/// <summary>
		/// Reading the xml representation is not supported.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <exception cref="NotSupportedException">Method will always throw this.</exception>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// Always throws, so this type can be written to xml but not read back.
			throw new NotSupportedException("Reading a StateDescription from xml is not supported.");
		}

		/// <summary>
		/// Writes xml text representation.
		/// </summary>
		/// <param name="writer">The writer.</param>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// Attributes must come before the child element, because XmlWriter rejects attributes
			// once content has been written. The caller opens and closes the enclosing element.
			writer.WriteStartAttribute("machineOperationState");
			writer.WriteValue(this.machineOperationState.ToString());
			writer.WriteEndAttribute();

			writer.WriteStartAttribute("reservationMode");
			writer.WriteValue(this.reservationMode.ToString());
			writer.WriteEndAttribute();

			writer.WriteStartAttribute("lockedResources");
			// These two are written as integer values, while the two fields above are written as
			// enum names. Readers must parse them accordingly.
			writer.WriteValue((int) this.lockedResources);
			writer.WriteEndAttribute();

			writer.WriteStartAttribute("pendingActions");
			writer.WriteValue((int) this.pendingActions);
			writer.WriteEndAttribute();

			// Entries are written in SortedList key order, one element per executor. With no
			// executors the element is empty.
			writer.WriteStartElement("ActivityExecutorStates");

			foreach (KeyValuePair<RobotResources, ActivityState> entry in this.activityStates)
			{
				writer.WriteStartElement("ActivityExecutorState");
				writer.WriteStartAttribute("resourceName");
				writer.WriteValue(entry.Key.ToString());
				writer.WriteEndAttribute();

				writer.WriteStartAttribute("state");
				writer.WriteValue(entry.Value.ToString());
				writer.WriteEndAttribute();

				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets schema. The schema is provided by <see cref="GenerateSchema"/> instead.
		/// </summary>
		/// <returns>Always null.</returns>
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Adds the XSD schemas to the schema set and returns the type name.
		/// </summary>
		/// <param name="schemaSet">The schema set to add the schemas to.</param>
		/// <returns>Qualified name of the schema type.</returns>
		[UsedImplicitly]
		public static XmlQualifiedName GenerateSchema([NotNull] XmlSchemaSet schemaSet)
		{
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			// The base schema is added only if the set has nothing for that namespace yet, for
			// example after StatusMessage.GenerateSchema ran on the same set.
			if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
			{
				schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
			}
			// Must name a type defined in the added API schema, because XmlSchemaProvider uses it
			// as the type of this class.
			return new XmlQualifiedName("StateDescriptionType", "http://telbezo.ch/pal3/api/v1/");
		}

		/// <summary>
		/// Generates a textual representation of the object so that it can be logged.
		/// </summary>
		/// <returns>Escaped representation of the object.</returns>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[StateDescription: ");

			sb.Append("indicatorState=");
			sb.Append(this.IndicatorState);

			sb.Append(", operationState=");
			sb.Append(OperationState);

			sb.Append(", lockedResources=");
			sb.Append(LockedResources);

			sb.Append(", activityExecutor=");
			// Entries read "Key:Value" joined by " / ". An empty set prints nothing after the '='.
			sb.Append(string.Join(" / ", activityStates.Select(stateEntry => stateEntry.Key + ":" + stateEntry.Value).ToArray()));

			sb.Append("]");
			return sb.ToString();
		}
	}
}
