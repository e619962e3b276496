/*
 * Makes data.count particle images under the burst. A coroutine then moves each particle from the
 * burst's centre towards end over flyTime seconds, each one starting interval seconds after the
 * one before. When no particles were made, the burst's object is destroyed at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sends the burst's particles from where it stands to the end point, one after another, then goes.
/// </summary>
public class CurrencyBurst : MonoBehaviour
{
    public Image particlePrefab;
    public float flyTime = 0.5f;
    public float interval = 0.02f;

    public List<Image> particles = new List<Image>();

    public void LoadWithData(Sprite sprite, Vector3 end, CurrencyBurstData data)
    {
        for (int i = 0; i < data.count; i++)
        {
            Image particle = Instantiate(particlePrefab, transform);
            particle.sprite = sprite;
            particle.transform.localScale = Vector3.one * data.spawnScale;
            particles.Add(particle);
        }

        StartCoroutine(Fly(end, data));
    }

    IEnumerator Fly(Vector3 end, CurrencyBurstData data)
    {
        float time = 0;
        int landed = 0;

        while (landed < particles.Count)
        {
            yield return null;
            time += Time.deltaTime;

            int arrived = 0;
            for (int i = 0; i < particles.Count; i++)
            {
                // Example: flyTime 0.5 and interval 0.02 start particle 3 at 0.06 s and land it at
                // 0.56 s. Lerp clamps progress, so before its start the particle stays at the
                // centre.
                float progress = (time - i * interval) / flyTime;
                particles[i].transform.localPosition = Vector3.Lerp(Vector3.zero, end, progress);
                if (progress >= 1)
                    arrived++;
            }

            // Only a rise is reported, so each new total is reported once. Counts can be skipped
            // when several particles land in the same frame.
            if (arrived > landed)
            {
                landed = arrived;
                if (data.callback != null)
                    data.callback.OnCurrencyLanded(data, landed);
            }
        }

        Destroy(gameObject);
    }
}
