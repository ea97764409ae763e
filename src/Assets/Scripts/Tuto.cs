/*
 * Steps through tutorial pages with the next and previous buttons. id picks both the sprite and
 * the caption. Update clamps id to the sprite range before using it, so repeated clicks past
 * either end do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Tuto : MonoBehaviour
{
    public Text txt;
    public Sprite[] sprites;
    public Image img;
    private int id;
    public RectTransform btnMenu;
    public GameObject droite;
    public GameObject gauche;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (id <= 0)
        {
            id = 0;
        }

        // Clamping here stops sprites[id] from going out of range. An id with no case below keeps
        // the previous caption but still changes the sprite.
        if(id>= sprites.Length-1)
        {
            id = sprites.Length-1;

        }

        switch (id)
        {

            case 0:
                {
                    txt.text = "Vos cellules sont endommagées";
                }
                break;
            case 1:
                {
                    txt.text = "Des bactéries apparaissent pour empecher la réparation cellulaire";
                }
                break;
            case 2:
                {
                    txt.text = "Heureusement vous pouvez faire appel a des globules blancs pour bloquer les bacteries";
                }
                break;
            case 3:
                {
                    txt.text = "Ici, vous avez le nombre de globule blanc que vous pouvez créer ainsi qu'une jauge pour la regénération de globule blanc";
                }
                break;
            case 4:
                {
                    txt.text = "juste en dessous, se trouve le nombre de point de vie dont dispose la cellule que vous devez protéger";
                }
                break;
            case 5:
                {
                    txt.text = "Le temps nécéssaire pour la restauration de la cellule";
                }
                break;
            case 6:
                {
                    txt.text = "Des bactéries apparaissent au fur et et a mesure et se dirigent vers la cellule";
                }
                break;
            case 7:
                {
                    txt.text = "Des points de création de globule blanc se trouvent autour de la cellule";
                }
                break;
            case 8:
                {
                    txt.text = "En cliquant dessus, vous pourrez créer des globules blancs";
                }
                break;            
            
            case 9:
                {
                    txt.text = "A vous de jouer !";
                    // With the pivot and both anchors at the centre, anchoredPosition is measured
                    // from the middle. That puts the 256 by 64 menu button 128 units above centre.
                    btnMenu.pivot = new Vector2(0.5f, 0.5f);
                    btnMenu.anchorMin = new Vector2(0.5f, 0.5f);
                    btnMenu.anchorMax = new Vector2(0.5f, 0.5f);
                    btnMenu.anchoredPosition = new Vector3(0, 128, 0);
                    btnMenu.sizeDelta = new Vector2(256, 64);
                    // Hiding both arrows leaves the menu button as the only control on the final
                    // page.
                    droite.SetActive(false);
                    gauche.SetActive(false);
                }
                break;
        }

        img.sprite = sprites[id];
    }

    /// <summary>
    /// These buttons only change id; the page is redrawn by the next Update.
    /// </summary>
    public void Btn_Next()
    {
        id++;
    }
    public void Btn_Previous()
    {
        id--;
    }

    public void Btn_Menu()
    {
        SceneManager.LoadScene(0);
    }
}
