// Placeholders are filled only in mission.sqm, defines.hpp and fn_briefing.sqf: {* ISLANDNAME *}
