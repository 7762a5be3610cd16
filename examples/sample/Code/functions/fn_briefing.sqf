hint "{* MOD *} on {* ISLANDNAME *}";
