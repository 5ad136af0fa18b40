/*
 * Landing recovery after an air down attack. Control is off on entry and comes back on a
 * configured frame, so the listed ground actions can cancel the rest of the landing. The state
 * returns to "Gingando" when the animation ends.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafBaixoNoArPousando : EstadoPersonagem
    {
        public EstadoTrafBaixoNoArPousando(Personagem personagem)
            : base("TrafBaixoNoArPousando", "ArBotaoBaixoCompleta", personagem)
        {
        }

        /// <summary>
        /// Read from the constants on every access. Because the check is an equality, control
        /// returns on exactly that frame, and only if the animation reaches it.
        /// </summary>
        private int FrameControlavel => Constantes.Lucy.Int("TrafBaixoNoArPousando.FrameControlavel");

        /// <summary>
        /// These ground actions can only fire after FrameControlavel, because OnInicializar turns
        /// control off.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            // Control stays off until Update reaches FrameControlavel.
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // Once set, control stays on for the rest of the state, since nothing here turns it
            // back off.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;
            if (!AnimacaoChegouAoFim())
                return;
            // Runs only after the animation ends, even if control came back earlier.
            personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
