unitClasses = ["blue_rifleman", "blue_medic"];
