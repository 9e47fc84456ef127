/// <summary>
/// The garage panel shown before the map menu.
/// </summary>
public class CarsViewPresenter : PanelBase<CarsViewPresenter> {
    public void ShowPanel() {
        UIGameObject.SetActive(true);
    }

    public void HidePanel() {
        UIGameObject.SetActive(false);
    }
}
