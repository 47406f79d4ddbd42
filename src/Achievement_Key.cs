/// <summary>
/// Named achievement IDs for achievement_Manager.Update_Achievements. first_play is 0, the ID every
/// game reports at its start.
/// </summary>
public static class Achievement_Key
{
    public const int first_play = 0;
    public const int voting_popping = 16;
    public const int fully_evolved_viruses = 17;
}
