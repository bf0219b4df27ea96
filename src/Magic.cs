/// <summary>
/// The namespace that MissionCompleteDisplay and PauseClickUI import; nothing in it is used.
/// </summary>
namespace Magic {
}
