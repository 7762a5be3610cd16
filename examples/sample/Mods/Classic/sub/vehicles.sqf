vehicleClasses = ["blue_truck"];
