using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the modal group registered for a type.
/// </summary>
public class ModalManager : MonoBehaviour
{
    [System.Serializable]
    public class ModalGroupEntry
    {
        public ModalGroupType type;
        public ModalGroup group;
    }

    public List<ModalGroupEntry> modalGroups;

    public void ShowModal(ModalGroupType type)
    {
        modalGroups.Find(x => x.type == type).group.Show();
    }
}
