/// <summary>
/// The modal groups ModalManager can show by type; only cloud sync.
/// </summary>
public enum ModalGroupType
{
    CloudSync
}
