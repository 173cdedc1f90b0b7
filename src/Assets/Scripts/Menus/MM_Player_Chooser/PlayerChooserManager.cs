using System;
using UnityEngine;


/// <summary>
/// Main-menu profile picker. It creates, selects and deletes save profiles and reloads the chosen
/// profile's saved data.
/// </summary>
public class PlayerChooserManager : MonoBehaviour
{
    #region Los paneles y componentes
    
    public GameObject nameSetter;
    
    public UITextField nameTextField;

    public GameObject playerChooser;
    
    public UIScrollList playerList;
    
    #endregion
    
    #region Los prefabs
    
    public GameObject profileItemPrefab;
    
    #endregion

    #region elementos del profile
    
    public SpriteText nameLabel;
    
    #endregion
    
    #region Dialogos
    
    public GameObject deleteDialog;
    
    public SpriteText deleteDialogText;
    
    public SpriteText deleteDialogTextReversed;
    
    public GameObject infoTextPrefab;
    
    #endregion
    
    
	/// <summary>
	/// With no profiles, the player goes straight to the name entry. Otherwise the stored active
	/// profile is selected and its data loaded.
	/// </summary>
	private void Start ()
    {
        // ocultamos todos los menus accesorios
        HideNameSetter();
        HidePlayerChooser();
        HideDeleteDialog();

        // nos suscribimos al evento de comirt del componente de texto del nombre
        nameTextField.SetCommitDelegate(NameSet);
        
        // Si no tiene ningun perfil le muestra directamente la posibilidad de añadirlo
        if (SaveGameMaster.GetProfileCount() == 0)
        {
            ShowNameSetter();
        }
        else
        {
            HideNameSetter();
            ChoosePlayer(SaveGameMaster.GetActiveProfile());
        }
	}

    
    #region lo referente a trabajar con los nombres y el commit del textfield
    
    /// <summary>
    /// Commit handler for the name field. The profile must be created before ChoosePlayer, which
    /// makes it active and loads its data.
    /// </summary>
    private void NameSet(IKeyFocusable field)
    {
        // En primer lugar comprobamos si lo setea
        if (IsNameAcceptable(field.Content))
        {
            // Una vez comprobado le pasa el nombre a una funcion que lo edita pero si fuera necesario
            string name = TransformName(field.Content);
            
            // Cerramos el set nombre
            HideNameSetter();
            
            // Creamos el perfil y lo establecemos como activo
            SaveGameMaster.CreateProfile(name);
            ChoosePlayer(name);
            
            // actualizamos lña lista de nombres existentes
            RefillPlayerList();
            
            // lo cerramos
            HidePlayerChooser();
        }
        else if (NameAlreadyExists(field.Content)) // si es incorrecto por que existe se lo decimos
        {
            // The message instance is not destroyed here, so the prefab itself must handle its
            // removal.
            GameObject textMessage = (GameObject)Instantiate(infoTextPrefab, new Vector3(5.3f, -2f, -10), Quaternion.identity);
            Languages.Instance.SimpleLocalization(textMessage.GetComponentInChildren<SpriteText>(), "nameExists");
        }
        else // y si es que no, por que esta mal escrito, se lo decimos tb
        {
            GameObject textMessage = (GameObject)Instantiate(infoTextPrefab, new Vector3(5.3f, -2f, -10), Quaternion.identity);
            Languages.Instance.SimpleLocalization(textMessage.GetComponentInChildren<SpriteText>(), "invalidName");
        }
    }
    
    public void ShowNameSetter()
    {
        // At most 30 profiles. At the limit the name entry simply does not open.
        if (SaveGameMaster.GetProfileCount() < 30)
        {
            AudioMMManager.GetInstance().showBoard.Play();
            nameSetter.SetActiveRecursively(true);
            // devolvemos el focus al componente de entrada de texto
            UIManager.instance.FocusObject = nameSetter.GetComponentInChildren<UITextField>();
        }
    }
    
    private void HideNameSetter()
    {
        nameSetter.SetActiveRecursively(false);
    }
    
    private bool NameAlreadyExists(string name)
    {
        string[] profiles = SaveGameMaster.GetProfiles();
        bool exists = false;
        if (profiles != null)
        {
            foreach (string profile in profiles)
            {
                // The comparison is exact and case-sensitive, so names that differ only in case
                // count as different profiles.
                if (profile.Equals(name))
                {
                    exists = true;
                }
            }
        }
        return exists;
    }
    
    private bool IsNameAcceptable(string name)
    {
        // A name must be non-empty, not already used, and free of every listed character. Spaces
        // and other characters are allowed. Length is checked first.
        return (name.Length > 0 && !NameAlreadyExists(name) && !ContainsSymbols(name, new char[] { '/', '\\', '@', '#', '$', '%', '^', '&', '*', '(', ')', ',', '.', ';', '\'', '"', '!', '?', '<', '>', '|' }));
    }

    /// <summary>
    /// Returns at the first listed character found anywhere in the name.
    /// </summary>
    private bool ContainsSymbols(string name, char[] symbols)
    {
        foreach (char symbol in symbols)
        {
            if (name.Contains(symbol.ToString()))
            {
                return true;
            }
        }
        return false;
    }
    
    private string TransformName(string name)
    {
        // por ahora el texto recibido se devuelve sin editar
        return name;
    }
    
    #endregion
    
    
    #region lo referente a trabajar con el selector de jugadores
    
    private void ChoosePlayer(string name)
    {
        // Seleccionamos el perfil y después recargamos el tier del perfil
        SaveGameMaster.SetActiveProfile(name);
        ReloadProfileTier();
        
        // Mostramos el nombre del perfil en la etiqueta
        LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem("cave");
        Languages.Instance.ApplyProperties(nameLabel, item);
        nameLabel.Text = Languages.Instance.GetLocalizedValue(item) + "\n" + name;
    }
    
    public void ShowPlayerChooser()
    {
        playerChooser.SetActiveRecursively(true);
        RefillPlayerList();
        AudioMMManager.GetInstance().showBoard.Play();
    }
    
    public void HidePlayerChooser()
    {
        playerChooser.SetActiveRecursively(false);
    }
    
    private void RefillPlayerList()
    {
        RefillPlayerList(0);
    }
    
    /// <summary>
    /// selectProfile is a list index. The list is rebuilt from scratch from the saved profiles each
    /// time.
    /// </summary>
    private void RefillPlayerList(int selectProfile)
    {
        // limpiamos la lista eliminando tambien los items
        if (playerList.Count > 0)
            playerList.ClearList(true); 
        
        foreach (string profile in SaveGameMaster.GetProfiles())
        {
            playerList.CreateItem(profileItemPrefab, profile);
        }
        
        // situamos inicialmente el elemento seleccionado en el primer elemento de la lista
        if (playerList.Count > 0) 
            playerList.SetSelectedItem(selectProfile);

        // If the chooser is inactive, it is deactivated recursively again so everything under it
        // ends up inactive.
        if (!playerChooser.active) 
            HidePlayerChooser();
    }
    
    #endregion
    
    
    #region los eventos de los botones para cambiar de jugadores
    
    // evento click para el boton Play
    public void PlayerChosenClicked()
    {
        if (playerList.SelectedItem != null)
        {
            ChoosePlayer(playerList.SelectedItem.Text);
            HidePlayerChooser();
        }
    }

    // evento click para el boton Delete
    public void DeletePlayerClicked()
    {
        if (playerList.SelectedItem != null)
        {
            ShowDeleteDialog(playerList.SelectedItem.Text);
        }
    }
    
    #endregion
    
    
    #region el dialogo para eliminar jugadores
    
    private void ShowDeleteDialog(string name)
    {
        deleteDialog.SetActiveRecursively(true);
        
        // tratamos el texto de eliminar jugador
        LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem("deletePlayerMM");
        Languages.Instance.ApplyProperties(deleteDialogText, item);
        // The name goes after the localized text here and before it in the reversed variant below.
        // Both texts are always filled in.
        deleteDialogText.Text = Languages.Instance.GetLocalizedValue(item) + " " + name + "?";

        LanguageDataPool.Item itemReversed = Languages.Instance.GetLocalizedItem("deletePlayerMM_Reversed");
        Languages.Instance.ApplyProperties(deleteDialogTextReversed, itemReversed);
        deleteDialogTextReversed.Text = name + " " + Languages.Instance.GetLocalizedValue(itemReversed) + "?";

        AudioMMManager.GetInstance().showBoard.Play();
    }

    private void HideDeleteDialog()
    {
        deleteDialog.SetActiveRecursively(false);
    }

    public void DeletePlayerConfirmed()
    {
        if (playerList.SelectedItem != null)
        {
            GameUtils.DeleteProfile(playerList.SelectedItem.Text);
        }
        HideDeleteDialog();
        
        
        // After a deletion the first remaining profile becomes active, not the one that was active
        // before. With none left, the name entry opens.
        if (SaveGameMaster.GetProfileCount() > 0)
        {
            RefillPlayerList();
            ChoosePlayer(SaveGameMaster.GetProfiles()[0]);
        }
        else
        {
            ShowNameSetter();
        }
    }
    
    #endregion
    
    #region reload de la profile tier
    
    /// <summary>
    /// Reloads both the main save container and the achievement manager's saver for the active
    /// profile, so ChoosePlayer must set the profile active first.
    /// </summary>
    private void ReloadProfileTier()
    {
        // hacemos el reload de la tier
        GameDataSaver gameDataSaver = SaveDataContainer.Instance.GetComponent<GameDataSaver>();
        gameDataSaver.Load(SaveGameMaster.GetActiveProfile(), 0, string.Empty);
        
        // hacemos el reload de los achievements
        gameDataSaver = AchievementManager.GetInstance().GetComponent<GameDataSaver>();
        gameDataSaver.Load(SaveGameMaster.GetActiveProfile(), 0, string.Empty);
    }
    
    #endregion
}
