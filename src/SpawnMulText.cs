/*
 * Floating text that Create places at a random spot (x from -80 to 80, y from -160 to 60) and
 * activates; Update lifts it each frame and destroys it once it has risen 20 units.
 */
using UnityEngine;

public class SpawnMulText : MonoBehaviour 
{
    float startY;
    void Update()
    {
        transform.Translate(new Vector3(0f, 0.01f, 0f));
        if (transform.localPosition.y > startY + 20f)
        {
            Destroy();
            return;
        }
    }
    public void Create()
    {
        float x = Random.Range(80f, -80f);
        float y = Random.Range(60f, -160f);
        transform.localPosition = new Vector3(x, y, 0f);
        startY = y;
        gameObject.SetActive(true);
    }
    public void Destroy()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        Destroy(this.gameObject);
    }
}
