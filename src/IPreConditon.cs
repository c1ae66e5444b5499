/// <summary>A condition that must hold before a single action is entered.</summary>
public interface IPreConditon
{
    bool Check(SingleAction action);
}
