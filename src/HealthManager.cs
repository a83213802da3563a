using UnityEngine;

/// <summary>
/// hadnles sprite changes in the health step
/// </summary>
public partial class HealthManager : MonoBehaviour
{
    // script references
    [SerializeField] private FoodRandomiser foodRandomiser; // randomiser reference

    // sprites
    [SerializeField] private Sprite catSprite1;
    [SerializeField] private Sprite catSprite2;
    [SerializeField] private Sprite catSprite3;
    [SerializeField] private Sprite catSprite4;

    private SpriteRenderer spriteRenderer;
    private Sprite newSprite;

    /// <summary>
    /// A copy of foodRandomiser.catHealth that only ChangeSprite updates. Until that runs, it stays
    /// 0.
    /// </summary>
    private float catHealth;

    
    void Start()
    {
    }

    private void ChangeSprite()
    {
        // get value from script
        catHealth = foodRandomiser.catHealth;

        Debug.Log(catHealth);

        // change spirte based on value
        spriteRenderer.sprite = newSprite;

    }

    void Update()
    {

        // Logs the cached copy, not the live value on foodRandomiser.
        if(Input.GetKeyDown(KeyCode.Space)) {
            Debug.Log(catHealth);
        }
        
    }
}
