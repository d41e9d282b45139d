/*
 * Shows a brief afterimage. Init copies a sprite plus another object's position and scale, and
 * sets alpha to 0.5. After 0.1 seconds, Update starts a 0.05-second LeanTween fade to alpha 0, and
 * the object destroys itself when the fade completes. Nothing happens until Init is called.
 */
using UnityEngine;

public class PlayerGhost : MonoBehaviour
{
    SpriteRenderer spriteShadow;
    bool Inited = false;
    float timerLive = 0.1f;

    float DefaultColor = 1;
    float DefaultGlow = 0.5f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Inited)
        {
            //Time tồn tại
            timerLive -= Time.deltaTime;

            if (timerLive <= 0)
            {
                // Cleared before tweening so the fade and destroy are scheduled only once.
                Inited = false;

                LeanTween.value(0.5f, 0, 0.05f).setEaseLinear()
                    .setOnUpdate((float value) =>
                    {
                        spriteShadow.color = new Color(DefaultColor, DefaultColor, DefaultColor, value);
                    }).setOnComplete(() =>
                    {
                        Destroy(gameObject);
                    }); ;
            }
        }
    }

    public void Init(Sprite MainShadow, GameObject MainObject)
    {
        //tạo
        spriteShadow = GetComponent<SpriteRenderer>();

        //cài vào transform
        transform.position = MainObject.transform.position;
        transform.localScale = MainObject.transform.localScale;

        spriteShadow.sprite = MainShadow;

        // The Vector4 converts implicitly to a Color: white at DefaultGlow alpha.
        spriteShadow.color = new Vector4(DefaultColor, DefaultColor, DefaultColor, DefaultGlow);

        Inited = true;
    }
}
