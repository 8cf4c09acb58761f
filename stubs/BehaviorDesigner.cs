// Stand-in for the Behavior Designer asset (BehaviorDesigner.Runtime) and the namespaces of other assets the files only name.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	// A behaviour tree: nothing runs; the files only switch it off.
	public class BehaviorTree : Behaviour
	{
	}
}

namespace BehaviorDesigner.Runtime.Tasks
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class TasksPlaceholder
	{
	}
}

namespace BehaviorDesigner.Runtime.Tactical
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class TacticalPlaceholder
	{
	}
}

namespace DanielLochner.Assets
{
	// Placeholder: the files only name this namespace, and C# needs a type for it to exist.
	internal class AssetsPlaceholder
	{
	}
}
