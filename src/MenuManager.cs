/// <summary>
/// Which menu is showing; the header's home button reads it.
/// </summary>
public static class MenuManager
{
    public enum MenuState { MAIN_MENU, WORLDMAP_MENU, GAMEMODE_MENU, COMBO_SELECTION_MENU, VERSUS_MENU, PLAYER_POSTCUSTOM_MENU, SHARE_MENU }
    public enum SubMenuState { MAIN_MENU }

    public static MenuState state;
    public static SubMenuState subState;
}
