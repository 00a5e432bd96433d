using UnityEngine;

public class CarPointTrigger : MonoBehaviour
{
    [SerializeField]
    private int _carPointNumber;

    private void Start()
    {
        // Points saved as collected stay hidden in later visits to the scene.
        if (PlayerInfoPrefs.GetWasCarPartCollected(_carPointNumber))
        {
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car")
        {
            RegisterEvent();
            Game.AudioController.PlayCarPointCollectedSound();
        }
    }

    /// <summary>
    /// Counts the point before saving its flag, then removes the trigger so it cannot fire again.
    /// </summary>
    public void RegisterEvent()
    {
        Game.GameController.AddCarPoint();
        PlayerInfoPrefs.SetWasPartCollected(_carPointNumber, true);
        Destroy(gameObject);
    }
}
