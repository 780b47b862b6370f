/*
 * Shows a text label on the ground. When a collider tagged "Ball" enters its trigger, it clears
 * the text, turns on the particles and destroys itself one second later. Init must run after
 * Awake, because Awake fetches the TextMesh.
 */
using System.Collections;
using UnityEngine;


[RequireComponent(typeof(TextMesh))]
public class UX_GroundText : MonocleBehaviour {

    TextMesh text;

    public GameObject particles;

    string ballTag = "Ball";

    void Awake() {
        text = GetComponent<TextMesh>();
        particles.SetActive(false);
    }

    public void Init(string s) {
        text.text = s;
    }

    void OnTriggerEnter(Collider c) {
        if(c.tag == ballTag) {
            particles.SetActive(true);
            text.text = string.Empty;
            StartCoroutine(DestroyUs());
        }
    }

    IEnumerator DestroyUs() {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
