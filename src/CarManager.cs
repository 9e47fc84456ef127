/// <summary>
/// Holds the car chosen for the race.
/// </summary>
public class CarManager {
    public static CarManager Instance = new CarManager();

    public CarInfo CurrentCar = new CarInfo();
}
