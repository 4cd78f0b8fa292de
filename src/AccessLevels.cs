/*
 * Combinable access-role flags; 0x6 joins supervisor and technician bits, and 0x7 joins all three.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum AccessLevels {
		None = 0x0,
		LaboratoryAssistant = 0x1,
		LaboratorySupervisor = 0x2,
		ServiceTechnician = 0x4,
		All = 0x7,
		LaboratorySupervisorAndAbove = 0x6,
	}
}
