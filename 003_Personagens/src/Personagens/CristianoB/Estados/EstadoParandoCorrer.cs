/*
 * State that locks control on entry, restores it at a frame taken from the CristianoB constants,
 * and returns to Gingando when its animation ends. Cancelling out of it is free and allowed on
 * every frame.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoParandoCorrer : EstadoPersonagem
    {
        public EstadoParandoCorrer(Personagem personagem)
            : base("ParandoCorrer", "Dash03CorrePara", personagem)
        {
            // Action checks such as AcaoEspecial1NoAr read this flag to apply the lower Gana
            // threshold and to skip marking OcorreuCancelamento.
            CancelamentoGratis = true;
        }

        private int FrameControlavel
        {
            // Looked up by key on every access, so the key must match the CristianoB constants
            // entry exactly.
            get { return Constantes.CristianoB.Int("ParandoCorrer.FrameControlavel"); }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial2EmPe",
                       "Especial1EmPe",
                       "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe",
                       "TrafEmPe",
                       "PrepararDashTras", "PrepararPuloTras","PrepararPuloFrente",
                       "PrepararPuloReto",
                       "DefenderAbaixado", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras",
                   };
        }

        /// <summary>
        /// Replaces the frame-based check, so a cancel is allowed on any frame of this state.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return true;
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Exact equality: if FrameControlavel is never reached before the animation ends,
            // control stays locked for this state.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
